/*
 * Renders grid reports page by page and compares the text exported on each page. A four-row grid
 * is printed through Xceed's internal report renderer. A TextRecorder collects the texts of each
 * page, and the texts are joined with commas. The tests cover grouping with sorting, a header row
 * repeated on each page, and page header and footer text. A last test shows that a print document
 * needs a licence key.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using Xceed.Grid;
using Xceed.Grid.Reporting;
using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;
using Xunit;
using GridReport = Xceed.Grid.Reporting.Report;

namespace UniLock.Tests.Xceed
{
    public class GridReportTests
    {
        /// <summary>
        /// An exporter that keeps only text; lines, images, fills and spaces are dropped, so a page
        /// compares as its texts in export order.
        /// </summary>
        private class TextRecorder : Exporter
        {
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// Text holds the text currently being exported.
            /// </summary>
            public override void ExportText(bool multiline) => Texts.Add(Text);
            public override void ExportLine(double x1, double y1, double x2, double y2) { }
            public override void ExportImage(string filename, System.Drawing.Image image, ImageAttributes attributes, WrapMode wrapMode, RectangleD targetBounds, RectangleD portionBounds) { }
            public override void ExportFill() { }
            public override void ExportSpace() { }
        }

        private static GridControl Grid()
        {
            var grid = new GridControl();
            grid.Columns.Add(new Column("Door", typeof(string)));
            grid.Columns.Add(new Column("Name", typeof(string)));
            // Each item is "Door Name"; for example "B Eva" gives Door "B" and Name "Eva". Rows
            // keep this order unless the grid sorts them.
            foreach (var item in new[] { "B Eva", "A Ole", "B Anna", "A Jens" })
            {
                DataRow row = grid.DataRows.AddNew();
                row.Cells["Door"].Value = item.Split(' ')[0];
                row.Cells["Name"].Value = item.Split(' ')[1];
            }
            return grid;
        }

        // The report's pages as the texts exported on each, laid out on pages of the given height.
        private static List<string> Pages(GridReport report, double pageHeight)
        {
            // CreateReport is non-public, so it is called by reflection to get the paper report
            // the renderer needs.
            var paperReport = (InternalReport)typeof(GridReport).GetMethod("CreateReport", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(report, null);
            var environment = new GridReportEnvironment(report)
            {
                PageBounds = new RectangleD(0, 0, 400, pageHeight),
                Graphics = Graphics.FromImage(new Bitmap(10, 10)),
            };
            var renderer = new InternalReportRenderer(paperReport);
            var pages = new List<string>();
            bool inconclusive = false;
            // SetupRender runs once; after that, each loop pass prepares and exports one page.
            Assert.True(renderer.SetupRender(environment));
            do
            {
                Assert.True(renderer.PrepareRender(environment));
                var page = new TextRecorder();
                renderer.Export(page, environment);
                pages.Add(string.Join(",", page.Texts));
            } while (renderer.EndRender(environment, ref inconclusive) && pages.Count < 10);
            return pages;
        }

        [Fact]
        public void A_report_prints_a_grouped_grids_rows_group_by_group_onto_pages()
        {
            GridControl grid = Grid();
            grid.SortedColumns.Add(grid.Columns["Name"]);
            // Sorting by Name within groups by Door gives group A (Jens, Ole) and then group B
            // (Anna, Eva); each row exports its Door and Name.
            grid.GroupTemplates.Add(new global::Xceed.Grid.Group("Door"));

            // Rows are 19 pixels high in the grid, with a line under each: two fit on a page.
            Assert.Equal(new[] { "A,Jens,A,Ole", "B,Anna,B,Eva" }, Pages(new GridReport(grid), 50));
        }

        [Fact]
        public void A_header_row_repeated_on_each_page_starts_every_page()
        {
            GridControl grid = Grid();
            var header = new ColumnManagerRow();
            grid.FixedHeaderRows.Add(header);
            header.ReportStyle.RepeatOnEachPage = true;
            // Hides "A Ole", leaving B Eva, B Anna and A Jens in insertion order, since nothing is
            // sorted here.
            grid.DataRows[1].Visible = false;

            // At height 70, the repeated header and two rows fit on the first page, and the header
            // and the last row go on the second.
            Assert.Equal(new[] { "Door,Name,B,Eva,B,Anna", "Door,Name,A,Jens" }, Pages(new GridReport(grid), 70));
        }

        [Fact]
        public void The_page_header_prints_each_pages_number_above_its_rows()
        {
            var report = new GridReport(Grid());
            // The format 00 pads the page number to two digits, so page 1 prints as "Side 01".
            report.ReportStyleSheet.PageHeader.LeftElement.TextFormat = "Side %Page format=00%";
            report.ReportStyleSheet.PageFooter.RightElement.TextFormat = "%Title%";
            report.GridControl.Title = "Dører";

            List<string> pages = Pages(report, 90);

            // The header text comes first and the footer's title last on each page; the unsorted
            // rows fill two pages of two rows each at height 90.
            Assert.Equal(new[] { "Side 01,B,Eva,A,Ole,Dører", "Side 02,B,Anna,A,Jens,Dører" }, pages);
        }

        [Fact]
        public void Printing_a_grid_refuses_without_a_licence_key()
        {
            // CreatePrintDocument throws LicenseException when no licence key has been set.
            Assert.Throws<System.ComponentModel.LicenseException>(() => new GridReport(Grid()).CreatePrintDocument());
        }
    }
}
