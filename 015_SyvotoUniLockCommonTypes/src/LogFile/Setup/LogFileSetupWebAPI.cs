/*
 * Setup for the web API log: reports kind WebApi, the WebAPI history folder and the file name
 * WebAPI, and passes 30 and 25 to LogFileSetupBase.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.HistoryFolder;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Common.Types.LogFile.Setup
{
    [DataContract(Namespace = UniLockDataVersion.XmlNameSpace)]
    public class LogFileSetupWebAPI : LogFileSetupBase
    {
        private const string WEBAPI_LOG_FILE_NAME = "WebAPI";

        public LogFileSetupWebAPI() : base(30, 25)
        {
        }

        #region Public overriden Properties

        /// <summary>
        /// Each override returns a fixed value, so every instance reports the same kind, folder and
        /// file name.
        /// </summary>
        public override LogFileKind Kind
        {
            get { return LogFileKind.WebApi; }
        }

        public override HistoryFolderType MainFolderType
        {
            get { return HistoryFolderType.WebAPI; }
        }

        public override string FileName
        {
            get { return WEBAPI_LOG_FILE_NAME; }
        }

        #endregion
    }
}
