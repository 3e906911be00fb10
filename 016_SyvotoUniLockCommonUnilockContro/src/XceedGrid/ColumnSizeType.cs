/*
 * Names how a grid column's width is set: fixed pixels, resizable pixels, a percentage, or filling
 * the space that remains.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public enum ColumnSizeType
    {
        /// <summary>
        /// Only the first four members have their own values, 0 to 3; every alias equals one of
        /// them, so a comparison or switch cannot tell an alias from its target.
        /// </summary>
        PixelsFixed,
        PixelsSizeable,
        Percentage,
        FillRest,
        // Other spellings that the editor uses for the members above.
        Fixed = PixelsFixed,
        Auto = PixelsSizeable,
        MinSize = PixelsSizeable,
        FitWidth = PixelsSizeable,
        Star = PixelsSizeable,
        Relative = Percentage,
        Dynamic = Percentage,
        Fill = FillRest,
        Filled = FillRest,
        FillSpace = FillRest,
        AutoFill = FillRest,
        Stretched = FillRest,
        Adjusted = FillRest,
        AllCells = FillRest,
        Char = FillRest,
    }
}
