/*
 * Shared grid constants: selection colors, a row height of 19 and a text column minimum of 50;
 * icon columns are as wide as a row is high.
 */
using System.Drawing;


namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public static class ULXceedGridDefinitions
	{
        public static Color SelectionBackColor = Color.FromArgb(216, 240, 252);

        public static Color InactiveSelectionBackColor = Color.FromArgb(235, 235, 235);

		public const int DEFAULT_COLUMN_HEIGHT = 19;

        public const int TEXT_COLUMN_MIN_WIDTH = 50;

        public const int ICON_COLUMN_WIDTH = DEFAULT_COLUMN_HEIGHT;
    }
}
