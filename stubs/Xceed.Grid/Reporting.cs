// Stand-in for the Xceed Grid library (not served by any registry): the report styles and report
// settings that the grid's elements carry for the reporting library (004) to print them with.
// A style keeps only the values that were set; the report uses its own defaults for the rest.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Xceed.Grid.Reporting
{
    public enum ColumnLayout
    {
        /// <summary>Columns are scaled so that together they fill the page width.</summary>
        AutoFit,
        /// <summary>Columns keep their report width (or grid width); extra columns go on further pages.</summary>
        UseMinimumWidth,
    }

    public class ReportStyle
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        /// <summary>The values set on this style, by property name.</summary>
        public IEnumerable<KeyValuePair<string, object>> DefinedProperties => m_Values;

        public bool IsPropertyDefined(string name) => m_Values.ContainsKey(name);

        public void ResetProperty(string name) => m_Values.Remove(name);

        protected T Get<T>(string name, T defaultValue) => m_Values.TryGetValue(name, out object value) ? (T)value : defaultValue;

        protected void Set(string name, object value) => m_Values[name] = value;

        public Color BackColor { get => Get("BackColor", Color.Empty); set => Set("BackColor", value); }
        public Color ForeColor { get => Get("ForeColor", Color.Empty); set => Set("ForeColor", value); }
        public Font Font { get => Get<Font>("Font", null); set => Set("Font", value); }
        public HorizontalAlignment HorizontalAlignment { get => Get("HorizontalAlignment", HorizontalAlignment.Default); set => Set("HorizontalAlignment", value); }
        public VerticalAlignment VerticalAlignment { get => Get("VerticalAlignment", VerticalAlignment.Default); set => Set("VerticalAlignment", value); }
    }

    public class CellReportStyle : ReportStyle
    {
    }

    public class ColumnReportStyle : ReportStyle
    {
        /// <summary>Width of the column in the report; 0 uses the column's width in the grid.</summary>
        public int Width { get => Get("Width", 0); set => Set("Width", value); }
    }

    public class RowReportStyle : ReportStyle
    {
        /// <summary>Prints the row again at the top of every page (header rows).</summary>
        public bool RepeatOnEachPage { get => Get("RepeatOnEachPage", false); set => Set("RepeatOnEachPage", value); }
        public bool Visible { get => Get("Visible", true); set => Set("Visible", value); }
    }

    /// <summary>The grid's own report style, with optional styles for each kind of row.</summary>
    public class GridControlReportStyle : RowReportStyle
    {
        private RowReportStyle m_HeaderRow, m_FooterRow, m_GroupManagerRow, m_ColumnManagerRow, m_SummaryRow, m_FixedHeaderRow, m_FixedFooterRow;

        public RowReportStyle HeaderRow => m_HeaderRow ?? (m_HeaderRow = new RowReportStyle());
        public RowReportStyle FooterRow => m_FooterRow ?? (m_FooterRow = new RowReportStyle());
        public RowReportStyle GroupManagerRow => m_GroupManagerRow ?? (m_GroupManagerRow = new RowReportStyle());
        public RowReportStyle ColumnManagerRow => m_ColumnManagerRow ?? (m_ColumnManagerRow = new RowReportStyle());
        public RowReportStyle SummaryRow => m_SummaryRow ?? (m_SummaryRow = new RowReportStyle());
        public RowReportStyle FixedHeaderRow => m_FixedHeaderRow ?? (m_FixedHeaderRow = new RowReportStyle());
        public RowReportStyle FixedFooterRow => m_FixedFooterRow ?? (m_FixedFooterRow = new RowReportStyle());

        public bool IsHeaderRowDefined => m_HeaderRow != null;
        public bool IsFooterRowDefined => m_FooterRow != null;
        public bool IsGroupManagerRowDefined => m_GroupManagerRow != null;
        public bool IsColumnManagerRowDefined => m_ColumnManagerRow != null;
        public bool IsSummaryRowDefined => m_SummaryRow != null;
        public bool IsFixedHeaderRowDefined => m_FixedHeaderRow != null;
        public bool IsFixedFooterRowDefined => m_FixedFooterRow != null;
    }

    /// <summary>Page and printer settings the grid gives its reports; only the ones set are applied.</summary>
    public class ReportSettings : ReportStyle
    {
        public ColumnLayout ColumnLayout { get => Get("ColumnLayout", ColumnLayout.AutoFit); set => Set("ColumnLayout", value); }
        public string PrinterName { get => Get<string>("PrinterName", null); set => Set("PrinterName", value); }
        public bool Color { get => Get("Color", true); set => Set("Color", value); }
        public bool Landscape { get => Get("Landscape", false); set => Set("Landscape", value); }
        public Margins Margins { get => Get<Margins>("Margins", null); set => Set("Margins", value); }
        public PaperSize PaperSize { get => Get<PaperSize>("PaperSize", null); set => Set("PaperSize", value); }
        public string PaperSourceName { get => Get<string>("PaperSourceName", null); set => Set("PaperSourceName", value); }

        /// <summary>The printer's paper source with PaperSourceName, or null when the printer has none by that name.</summary>
        public PaperSource PaperSource
        {
            get
            {
                var settings = new PrinterSettings();
                if (PrinterName != null)
                {
                    settings.PrinterName = PrinterName;
                }

                foreach (PaperSource source in settings.PaperSources)
                {
                    if (source.SourceName == PaperSourceName)
                    {
                        return source;
                    }
                }

                return null;
            }
        }

        public bool IsPrinterNameDefined => IsPropertyDefined("PrinterName");
        public bool IsColorDefined => IsPropertyDefined("Color");
        public bool IsLandscapeDefined => IsPropertyDefined("Landscape");
        public bool IsMarginsDefined => IsPropertyDefined("Margins");
        public bool IsPaperSizeDefined => IsPropertyDefined("PaperSize");
        public bool IsPaperSourceNameDefined => IsPropertyDefined("PaperSourceName");
    }
}
