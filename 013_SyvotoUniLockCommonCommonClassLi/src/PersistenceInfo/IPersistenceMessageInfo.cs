/*
 * Exposes one message string for persistence reporting.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public interface IPersistenceMessageInfo
    {
        string Message { get; }
    }
}
