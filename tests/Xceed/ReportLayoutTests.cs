using System.Linq;
using Xceed.Reporting.Paper;
using Xunit;

namespace UniLock.Tests.Xceed
{
    public class ReportLayoutTests
    {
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

        [Fact]
        public void Rows_are_stacked_on_the_page_and_the_rest_cut_off()
        {
            var group = Rows(5, 30, keepTogether: false);

            group.Area.Layouter.AskSizeLimits(group, Page(200, 100), null, null);
            group.Area.Layouter.AssignBounds(group, new RectangleD(0, 0, 200, 100), null, null);

            // 30 + 4 + 30 + 4 + 30 = 98: three rows fit with the group's vertical spacing of 4.
            var laid = group.GroupAreaResults.Layoutables.Cast<ILayoutable>().ToList();
            Assert.Equal(new double[] { 0, 34, 68 }, laid.Select(row => row.Results.Bounds.Y));
            Assert.Equal(2, group.GroupAreaResults.CutOffLayoutables.Count);
            Assert.True(group.GroupAreaResults.Fit);
        }

        [Fact]
        public void A_group_kept_together_does_not_fit_when_rows_are_cut_off()
        {
            var group = Rows(5, 30, keepTogether: true);

            group.Area.Layouter.AskSizeLimits(group, Page(200, 100), null, null);

            Assert.False(group.GroupAreaResults.Fit);
            Assert.Equal(1, group.GroupAreaResults.KeepTogetherFailureCount);
        }
    }
}
