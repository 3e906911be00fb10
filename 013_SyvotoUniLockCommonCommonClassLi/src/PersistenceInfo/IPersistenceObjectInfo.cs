/*
 * Describes an object by a type string and a name string.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public interface IPersistenceObjectInfo
    {
        string Type { get; }
        string Name { get; }
    }
}
