/*
 * Cell styles numbered from one, so a zero value of this enum names no member.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public enum CellStyle
    {
        Default = 1,
        Custom = 2,
        Editable = 3,
    }
}
