/*
 * Accepts import uploads and serves import logs over the web service. ImportData checks access,
 * requires an active import stream handler, copies the body into a memory stream and hands it with
 * a session description to the handler, answering Accepted with the returned log token or
 * InternalError when the token is not valid. GetImportLog rebuilds a token from the request text
 * and reads that log through the log read handler, using the import handler's log setup. Both
 * store the checked user in m_ActiveUserInfo, which GetSessionInfo reads later, so the access
 * check has to come first.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    using System;
    using System.IO;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Operators = Syvoto.UniLock.Common.CommonClassLib.Operators;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using DataExchange.Import;
    using LogFile;
    using Syvoto.UniLock.Common.Types.LogFile;
    using Syvoto.UniLock.Common.Types.LogFile.Contents;
    using Syvoto.UniLock.Common.Types.LogFile.Setup;
    using RequestResults;
    using SharedLibrary.TypeExtensions;

    public class ImportRequestHandler : BaseServiceRequestHandler, IImportRequestHandler
    {
        /// <summary>
        /// May be null; then imports answer Forbidden and log reads get a null setup.
        /// </summary>
        public IImportStreamHandler ImportStreamHandler { get; set; }
        public ILogFileReadHandler LogFileReadHandler { get; set; }

        /// <summary>
        /// The import operator and built-in group given here are also GetSessionInfo's fallbacks
        /// when no user info exists.
        /// </summary>
        public ImportRequestHandler()
            : base(Operators.ImportOperator.Instance, Operators.BuiltInOperatorGroup.Instance)
        {
        }

        public RequestResult ImportData(Stream importData)
        {
            try
            {
                if (!CheckAccessGranted(out RequestResult accessResult, out m_ActiveUserInfo)) return accessResult;
                // Checked after authentication, so a refused caller gets the access reply rather
                // than Forbidden.
                if (!IsImportActive()) return new RequestResult(StatusIDEnum.Forbidden);

                SendToHandler(out LogFileToken logFileToken, importData);

                AddCacheInfo(TimeSpan.FromMilliseconds(0));

                return logFileToken.Valid ?
                    new ImportResult(StatusIDEnum.Accepted, logFileToken) :
                    new RequestResult(StatusIDEnum.InternalError);
            }
            catch
            {
                return new RequestResult(StatusIDEnum.InternalError);
            }
        }

        public RequestResult GetImportLog(string LogID)
        {
            try
            {
                if (!CheckAccessGranted(out RequestResult accessResult, out m_ActiveUserInfo)) return accessResult;
                AddCacheInfo(TimeSpan.FromMilliseconds(0));

                // A failed read, including one with no LogFileReadHandler set, answers BadRequest.
                return GetLogs(out LogFileRoot logs, LogID) ?
                    new UniLockLogResult(StatusIDEnum.OK, logs) :
                    new RequestResult(StatusIDEnum.BadRequest);
            }
            catch
            {
                return new RequestResult(StatusIDEnum.InternalError);
            }
        }

        /// <summary>
        /// Starts from the import operator, the built-in group and workstation "Import"; each is
        /// replaced from the active user, the computer name only when it is not null.
        /// </summary>
        private dbSessionInfo GetSessionInfo()
        {
            DomOperator currentOperator = Operators.ImportOperator.Instance;
            DomOperatorGroup currentOperatorGroup = Operators.BuiltInOperatorGroup.Instance;
            string workstation = "Import";

            if (m_ActiveUserInfo != null)
            {
                currentOperator = m_ActiveUserInfo.ActiveOperator;
                currentOperatorGroup = m_ActiveUserInfo.ActiveOperatorGroup;
                if (m_ActiveUserInfo.ComputerName != null) workstation = m_ActiveUserInfo.ComputerName;
            }

            return new dbSessionInfo(currentOperator, currentOperatorGroup, workstation, SoftwareNumber.ULWebServer);
        }

        private bool IsImportActive()
        {
            return ImportStreamHandler != null && ImportStreamHandler.Active;
        }

        private void SendToHandler(out LogFileToken logFileToken, Stream importData)
        {
            // A default-constructed token comes back here, and ImportData decides its answer from
            // that token's Valid flag.
            if (ImportStreamHandler == null)
            {
                logFileToken = new LogFileToken();
                return;
            }

            using (MemoryStream stream = GetMemoryStream(importData))
            {
                ImportStreamHandler.Add(out logFileToken, stream, GetSessionInfo());
            }
        }

        /// <summary>
        /// Makes LogFileToken's string constructor reachable so a token can be rebuilt from the
        /// LogID text of a request.
        /// </summary>
        internal class LogFileTokenOverlay : LogFileToken
        {
            public LogFileTokenOverlay(string value) : base(value)
            {
            }
        }

        private bool GetLogs(out LogFileRoot logs, string logId)
        {
            logs = null;

            // The rebuilt token's Get value tells Read which log to return.
            return LogFileReadHandler != null && LogFileReadHandler.Read(out logs, GetLogFileSetupRequest(), new LogFileTokenOverlay(logId).Get);
        }

        private LogFileSetupBase GetLogFileSetupRequest()
        {
            if (ImportStreamHandler == null)
            {
                return null;
            }

            return ImportStreamHandler.LogFileSetup;
        }

        private MemoryStream GetMemoryStream(Stream importData)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // A null input stream leaves the memory stream empty.
                if (importData != null)
                {
                    memoryStream.Fill(importData);
                }
                return memoryStream;
            }
        }
    }
}
