/*
 * Read-only persistence outcome: a result code with caption, message and debug message strings.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions
{
    public interface IPersistenceInfo
    {
        UniLockDBResultEnums Result { get; }

        string Caption { get; }

        string Message { get; }

        string DebugMessage { get; }

    }
}
