using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.FileHandling
{
    /// <summary> A class for handling files </summary>
    public interface IFileHandler
    {
        /// <summary> Verifies that a given path is accessible and if it is writable. </summary>
        IAsyncTaskStarted ValidateAccessRigth(PollerProgramFunction programFunction, string path);
    }
}
