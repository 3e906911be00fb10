/*
 * A timed, disposable import handler. Its event is a Func that takes a log setup, a token and a
 * name and returns a bool.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public interface IImportFileTask : IImportHandlerBase, ITimedTask, IDisposable
    {
        event Func<LogFileSetupBase, LogFileToken, string, bool> NameEqualsLogFileNameDelegate;
    }
}
