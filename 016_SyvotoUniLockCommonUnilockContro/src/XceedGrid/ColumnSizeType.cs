namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public enum ColumnSizeType
    {
        /// <summary>
        /// Fixed and sizeable widths are in pixels; Percentage is a share of the grid; FillRest
        /// takes the width left over.
        /// </summary>
        PixelsFixed,
        PixelsSizeable,
        Percentage,
        FillRest,
    }
}
