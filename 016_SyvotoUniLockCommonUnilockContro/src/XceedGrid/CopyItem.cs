/*
 * Holds a single copied value as a plain field.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    internal class CopyItem
    {
        public object Value;
    }
}
