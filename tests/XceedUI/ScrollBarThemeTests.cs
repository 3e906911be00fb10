using System.Drawing;
using Xceed.UI;
using Xceed.UI.Classic;
using Xunit;

namespace UniLock.Tests.XceedUI
{
    public class ScrollBarThemeTests
    {
        // A bar for the values 100..190 with a page of 10, and its thumb dragged to a pixel offset.
        [Fact]
        public void A_dragged_thumb_gives_a_value_within_a_nonzero_minimum()
        {
            var theme = new ClassicTheme();
            var state = new ScrollBarUIState(0);
            Rectangle a, b, c, d, e;

            theme.CalculateVerticalScrollBarRectangles(new Rectangle(0, 0, 17, 300), state, 100, 190, 0, 10, out int top, out a, out b, out c, out d, out e);
            Assert.Equal(100, top);

            theme.CalculateHorizontalScrollBarRectangles(new Rectangle(0, 0, 300, 17), state, 100, 190, 0, 10, false, out int left, out a, out b, out c, out d, out e);
            Assert.Equal(100, left);
        }

        // Right to left, the value 150 of 100..190 is drawn where 140 is drawn left to right.
        [Fact]
        public void A_right_to_left_bar_draws_its_thumb_mirrored_within_a_nonzero_minimum()
        {
            var theme = new ClassicTheme();
            Rectangle a, b, mirrored, plain, d, e;

            theme.CalculateHorizontalScrollBarRectangles(new Rectangle(0, 0, 300, 17), new ScrollBarUIState(0), true, 100, 190, 150, 10, out a, out b, out mirrored, out d, out e);
            theme.CalculateHorizontalScrollBarRectangles(new Rectangle(0, 0, 300, 17), new ScrollBarUIState(0), false, 100, 190, 140, 10, out a, out b, out plain, out d, out e);

            Assert.Equal(plain, mirrored);
        }
    }
}
