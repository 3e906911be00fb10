/*
 * Where text is placed: centered (0) or at the top left (1).
 */
namespace Syvoto.UniLock.Common.UnilockControls.AppBlocks {
    public enum TextLocation {
        Centered = 0,
        TopLeft = 1
    }
}
