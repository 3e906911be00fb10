/*
 * Four compass directions, numbered 0 to 3, for AppBlocks connections.
 */
namespace Syvoto.UniLock.Common.UnilockControls.AppBlocks {

    public enum ConnectionDirection {
        North = 0,
        South = 1,
        East = 2,
        West = 3
    }
}
