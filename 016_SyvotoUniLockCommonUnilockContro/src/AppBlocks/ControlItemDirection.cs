/*
 * Orientation of control items: vertical (0) or horizontal (1).
 */
namespace Syvoto.UniLock.Common.UnilockControls.AppBlocks {

    public enum ControlItemDirection {
        Vertical = 0,
        Horizontal = 1
    }
}
