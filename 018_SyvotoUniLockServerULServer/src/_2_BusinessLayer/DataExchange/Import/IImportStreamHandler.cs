/*
 * Accepts XML import data as a MemoryStream with session info and returns the LogFileToken for
 * that import through an out parameter.
 */
using System.IO;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public interface IImportStreamHandler : IImportHandlerBase
    {
        LogFileSetupBase LogFileSetup { get; }

        void Add(out LogFileToken logFileToken, MemoryStream xmlData, dbSessionInfo sessionInfo);
    }
}
