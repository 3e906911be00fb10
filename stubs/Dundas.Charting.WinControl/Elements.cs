// Stand-in for Dundas Chart for .NET (WinForms): the chart elements (areas, axes, legends,
// titles, series and points) with the members the statistics client uses.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Dundas.Charting.WinControl
{
    /// <summary>A list of chart elements that redraws its chart when it changes.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Chart Owner;

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Owner?.Invalidate(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Owner?.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Owner?.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); Owner?.Invalidate(); }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        /// <summary>Adds a new series of the given name and returns it.</summary>
        public Series Add(string name)
        {
            var series = new Series { Name = name };
            Add(series);
            return series;
        }
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Black;
    }

    public class Axis
    {
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public bool LabelsAutoFit { get; set; } = true;
        public LabelsAutoFitStyle LabelsAutoFitStyle { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public string Title { get; set; } = string.Empty;
    }

    public class ChartArea
    {
        public string Name { get; set; } = string.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Black;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; } = string.Empty;
        public bool Enabled { get; set; } = true;
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
    }

    public class Title
    {
        public Title() { }
        public Title(string text) { Text = text; }

        public string Text { get; set; } = string.Empty;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
    }

    public class BorderSkin
    {
        public BorderSkinStyle SkinStyle { get; set; }
        public Color PageColor { get; set; } = Color.White;
        public Color FrameBackColor { get; set; } = Color.Gray;
        public Color FrameBackGradientEndColor { get; set; } = Color.Empty;
    }

    public class DataPoint
    {
        /// <summary>The X value; for string X values the 1-based position of the point.</summary>
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[0];
        /// <summary>The category text for string X values.</summary>
        public string AxisLabel { get; set; } = string.Empty;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// Adds a point and returns its index. A string X makes the point a category placed after
        /// the points before it; numbers and dates are taken as values.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint { YValues = new double[yValue.Length] };
            for (int i = 0; i < yValue.Length; i++)
                point.YValues[i] = Convert.ToDouble(yValue[i]);
            if (xValue is DateTime)
                point.XValue = ((DateTime)xValue).ToOADate();
            else if (xValue is string || xValue == null)
            {
                point.XValue = Count + 1;
                point.AxisLabel = (string)xValue ?? string.Empty;
            }
            else
                point.XValue = Convert.ToDouble(xValue);
            Add(point);
            return Count - 1;
        }
    }

    public class Series
    {
        public string Name { get; set; } = string.Empty;
        public SeriesChartType Type { get; set; } = SeriesChartType.Column;

        /// <summary>The chart type by name, e.g. "StepLine".</summary>
        public string ChartType
        {
            get { return Type.ToString(); }
            set { Type = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), value, true); }
        }

        public Color Color { get; set; } = Color.Empty;
        public Color BackGradientEndColor { get; set; } = Color.Empty;
        public GradientType BackGradientType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public int MarkerBorderWidth { get; set; } = 1;
        public int MarkerSize { get; set; } = 5;
        public int ShadowOffset { get; set; }
        public ChartValueTypes XValueType { get; set; }
        public ChartValueTypes YValueType { get; set; }
        public string ValueMemberX { get; set; } = string.Empty;
        public string ValueMembersY { get; set; } = string.Empty;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }
}
