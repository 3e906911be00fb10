/*
 * Tests a reporting library's paging and keep-together layout. One test builds a report of five
 * horizontal lines. It drives the renderer through SetupRender once, then PrepareRender and Export
 * for each page until EndRender returns false, and checks where each line lands on each page. The
 * other test builds a kept-together group with Rows and Page, asks the group's layouter for size
 * limits, and checks the results the group records.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;
using Xunit;

namespace UniLock.Tests.Xceed
{
    public class ReportLayoutTests
    {
        /// <summary>
        /// Each row gets a fixed height, so the group needs count times rowHeight. A new results
        /// object is used, so any count read from it comes from this group alone.
        /// </summary>
        private static GenericGroupLayoutable Rows(int count, double rowHeight, bool keepTogether)
        {
            var rows = new ILayoutable[count];
            for (int i = 0; i < count; i++)
            {
                var row = new GenericLayoutable();
                row.SizeLimits.FixedHeight = rowHeight;
                rows[i] = row;
            }
            var group = new GroupArea(rows) { KeepTogether = keepTogether };
            return new GenericGroupLayoutable(group, new GroupAreaResults());
        }

        private static SizeLimits Page(double width, double height)
        {
            return new SizeLimits(0, 0, width, height, width, height);
        }

        /// <summary>
        /// Keeps only the starting y of each exported line and ignores all other output. A new
        /// recorder is made for each page, so each list holds one page's lines.
        /// </summary>
        private class LineRecorder : Exporter
        {
            public readonly List<double> Rows = new List<double>();
            public override void ExportLine(double x1, double y1, double x2, double y2) => Rows.Add(y1);
            public override void ExportText(bool multiline) { }
            public override void ExportImage(string filename, System.Drawing.Image image, ImageAttributes attributes, WrapMode wrapMode, RectangleD targetBounds, RectangleD portionBounds) { }
            public override void ExportFill() { }
            public override void ExportSpace() { }
        }

        [Fact]
        public void A_report_lays_its_rows_out_onto_pages()
        {
            var rows = Enumerable.Range(0, 5).Select(i => (Element)new HorizontalLine(Color.Black) { Height = 30 }).ToArray();
            var report = new Report(new Page(new Group(Layouters.VerticalLayouter, rows)));
            // Content starts at y 20, so the first line's middle is 20 plus 15, or 35. Four
            // 30-high rows would need 120, which is more than the page height of 100.
            var environment = new Environment { PageBounds = new RectangleD(10, 20, 200, 100) };
            var renderer = new ReportRenderer(report);

            var pages = new List<List<double>>();
            bool inconclusive = false;
            Assert.True(renderer.SetupRender(environment));
            do
            {
                Assert.True(renderer.PrepareRender(environment));
                var page = new LineRecorder();
                renderer.Export(page, environment);
                pages.Add(page.Rows);
            } while (renderer.EndRender(environment, ref inconclusive));

            // Three 30-high rows fit in 100; each line runs through the middle of its row.
            Assert.Equal(2, pages.Count);
            Assert.Equal(new double[] { 35, 65, 95 }, pages[0]);
            Assert.Equal(new double[] { 35, 65 }, pages[1]);
        }

        [Fact]
        public void A_group_kept_together_does_not_fit_when_rows_are_cut_off()
        {
            var group = Rows(5, 30, keepTogether: true);

            // Five 30-high rows need 150 against a height of 100. The group may not be split, so
            // it cannot fit.
            group.Area.Layouter.AskSizeLimits(group, Page(200, 100), null, null);

            Assert.False(group.GroupAreaResults.Fit);
            Assert.Equal(1, group.GroupAreaResults.KeepTogetherFailureCount);
        }
    }
}
