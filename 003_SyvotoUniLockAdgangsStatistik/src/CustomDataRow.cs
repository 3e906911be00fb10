using System.Drawing;
using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsStatistik
{
    /// <summary>
    /// The data row of the statistics grids: a row that also carries a caption (Text), such as the
    /// month of a subtotal row or "Total", with its alignment. Rows the grid makes from this
    /// template are CustomDataRows too.
    /// </summary>
    public class CustomDataRow : DataRow
    {
        public CustomDataRow()
        {
        }

        protected CustomDataRow(CustomDataRow template)
            : base(template)
        {
            Text = template.Text;
            TextAlignment = template.TextAlignment;
        }

        public string Text { get; set; } = string.Empty;

        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;

        protected override Row CreateInstance()
        {
            return new CustomDataRow(this);
        }
    }
}
