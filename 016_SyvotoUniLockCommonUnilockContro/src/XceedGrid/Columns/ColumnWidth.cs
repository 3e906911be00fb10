/*
 * Holds the sizing settings for a grid column: a size type, a resize width and a minimum width.
 * ULXceedColumn keeps one of these next to the grid's own width properties.
 */
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns
{
    public class ColumnWidth
    {
        private double m_ResizeColumnWidth;

        /// <summary>
        /// The defaults describe a fixed column 19 wide, the same values the factory uses for icon
        /// columns.
        /// </summary>
        public ColumnWidth()
        {
            SizeType = ColumnSizeType.PixelsFixed;
            ResizeColumnWidth = 19;
            MinWidth = 19;
        }
        //--------------------------------------------------
        //--------------------------------------------------        
        public ColumnSizeType SizeType { get; set; }
        public double ResizeColumnWidth
        {
            get { return m_ResizeColumnWidth; }
            set { m_ResizeColumnWidth = value; }
        }
        public int MinWidth { get; set; }
    }
}
