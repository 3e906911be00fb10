// Stand-in for the Xceed Grid library (not served by any registry): copying rows out of the grid
// as tab-separated text (Ctrl+C in the grid).
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Xceed.Grid.DataTransfer
{
    internal static class RowTextExporter
    {
        /// <summary>One line per row, the shown columns in shown order, separated by tabs.</summary>
        public static string ToText(GridControl grid, IEnumerable<DataRow> rows)
        {
            List<Column> columns = grid.Columns.InVisibleOrder().Where(c => c.Visible).ToList();
            var text = new StringBuilder();
            foreach (DataRow row in rows)
            {
                text.AppendLine(string.Join("\t", columns.Select(c => row.Cells[c.FieldName]?.GetDisplayText() ?? string.Empty)));
            }

            return text.ToString();
        }
    }
}

namespace Xceed.Grid.DataCards
{
    // The code imports this namespace (card views) without using a type from it.
    internal static class NamespaceMarker
    {
    }
}

namespace Xceed.Grid.Serialization
{
    // The code imports this namespace (layout saving) without using a type from it.
    internal static class NamespaceMarker
    {
    }
}
