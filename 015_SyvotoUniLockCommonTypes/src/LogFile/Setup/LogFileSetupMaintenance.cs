/*
 * Setup for the maintenance log: reports kind Maintenance, the Maintenance history folder and the
 * file name MaintenanceLog, and passes 20 and 25 to LogFileSetupBase.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.HistoryFolder;

namespace Syvoto.UniLock.Common.Types.LogFile.Setup
{
    [DataContract(Namespace = UniLockDataVersion.XmlNameSpace)]
    public class LogFileSetupMaintenance : LogFileSetupBase
    {
        private const string MAINTENANCE_LOG_FILE_NAME = "MaintenanceLog";

        /// <summary>
        /// Differs from LogFileSetupWebAPI only in the first argument, 20 against 30, and in the
        /// three overridden properties.
        /// </summary>
        public LogFileSetupMaintenance() : base(20, 25)
        {
        }

        #region Public overriden Properties

        public override LogFileKind Kind
        {
            get { return LogFileKind.Maintenance; }
        }

        public override HistoryFolderType MainFolderType
        {
            get { return HistoryFolderType.Maintenance; }
        }

        public override string FileName
        {
            get { return MAINTENANCE_LOG_FILE_NAME; }
        }
        #endregion
    }
}
