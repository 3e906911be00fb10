/*
 * Builds a message info from a message plus extra arguments.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public interface IPersistenceMessageInfoFactory
    {
        IPersistenceMessageInfo Get(string message, params object[] args);
    }
}
