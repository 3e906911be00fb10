/*
 * Prints the list view's details as a simple table, driven by a PrintDocument. Print shows the
 * printer dialog and sends pages to OnPrintPage, which draws the title, the column headers and as
 * many rows as fit on the page. The row to continue from is kept in m_NextItem between pages.
 * DrawLine draws one row of cells for both the headers and the items.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// A ListView (details view) that prints itself: Title over the column headers and the rows,
    /// page by page. FitToPage scales the column widths down to the page width.
    /// </summary>
    public class PrintableListView : ListView
    {
        /// <summary>
        /// Index of the next row to print; it carries over from one page to the next.
        /// </summary>
        private int m_NextItem;

        public string Title { get; set; } = string.Empty;

        public bool FitToPage { get; set; }

        /// <summary>
        /// Lets the user choose a printer and prints the list.
        /// </summary>
        public void Print()
        {
            using (var document = new PrintDocument())
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                document.DocumentName = string.IsNullOrEmpty(Title) ? Name : Title;
                // Without this reset, a second Print on the same view would start after the last
                // row and print only headers.
                document.BeginPrint += (sender, e) => m_NextItem = 0;
                document.PrintPage += OnPrintPage;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle bounds = e.MarginBounds;
            Graphics g = e.Graphics;
            float y = bounds.Top;

            int totalWidth = 0;
            foreach (ColumnHeader column in Columns)
            {
                totalWidth += column.Width;
            }

            // Only shrinks, never enlarges: columns totalling 1000 on a 650-wide margin give 0.65,
            // so a 200-wide column prints 130 wide.
            float scale = FitToPage && totalWidth > bounds.Width ? (float)bounds.Width / totalWidth : 1f;
            using (var boldFont = new Font(Font, FontStyle.Bold))
            {
                if (!string.IsNullOrEmpty(Title))
                {
                    g.DrawString(Title, boldFont, Brushes.Black, bounds.Left, y);
                    y += boldFont.GetHeight(g) * 1.5f;
                }

                // The headers are drawn again on every page, above a rule.
                y += DrawLine(g, boldFont, bounds, y, scale, i => Columns[i].Text);
                g.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);

                float lineHeight = Font.GetHeight(g);
                // A row is drawn only when a whole line still fits above the bottom margin.
                while (m_NextItem < Items.Count && y + lineHeight <= bounds.Bottom)
                {
                    ListViewItem item = Items[m_NextItem++];
                    // Rows with fewer subitems than columns get blank cells for the rest.
                    y += DrawLine(g, Font, bounds, y, scale, i => i < item.SubItems.Count ? item.SubItems[i].Text : string.Empty);
                }
            }

            e.HasMorePages = m_NextItem < Items.Count;
        }

        private float DrawLine(Graphics g, Font font, Rectangle bounds, float y, float scale, Func<int, string> textOfColumn)
        {
            float x = bounds.Left;
            float height = font.GetHeight(g);
            using (var format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                for (int i = 0; i < Columns.Count; i++)
                {
                    float width = Columns[i].Width * scale;
                    g.DrawString(textOfColumn(i), font, Brushes.Black, new RectangleF(x, y, width, height), format);
                    x += width;
                }
            }

            // Lines never wrap, so each row is one font height tall; longer text ends in an
            // ellipsis.
            return height;
        }
    }
}
