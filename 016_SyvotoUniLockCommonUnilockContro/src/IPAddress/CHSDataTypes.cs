/*
 * Three small internal enums: an edit action to apply, a direction of travel, and whether a
 * selection covers nothing or everything.
 */
namespace Syvoto.UniLock.Common.UnilockControls.IPAddress
{
    internal enum Action
    {
        None,
        Trim,
        Home,
        End
    }

    internal enum Direction
    {
        Forward,
        Reverse
    }

    internal enum Selection
    {
        None,
        All
    }
}
