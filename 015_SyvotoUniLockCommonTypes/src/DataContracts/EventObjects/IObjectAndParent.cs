/*
 * Exposes three read-only 64-bit OIDs: an object, its parent and its grandparent.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    public interface IObjectAndParent
    {
        long ObjectOID { get; }
        long ParentOID { get; }
        long GrandParentOID { get; }
    }
}
