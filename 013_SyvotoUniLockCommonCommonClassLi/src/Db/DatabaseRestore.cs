using System;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

namespace Syvoto.UniLock.Common.CommonClassLib.Db
{
    /// <summary>
    /// Database resore class
    /// </summary>
    public class DatabaseRestore
    {
        /// <summary>
        /// Path to backup folder
        /// </summary>
        public string BackupSourceFolder { get; set; }
        /// <summary>
        /// Restore ul data database
        /// </summary>
        public bool RestoreData { get; set; }
        /// <summary>
        /// Restore ul log database
        /// </summary>
        public bool RestoreLog { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="SourceFolder"></param>
        public DatabaseRestore(string SourceFolder)
        {
            // Both databases are restored unless the caller clears a flag before calling
            // RestoreDatabases.
            this.BackupSourceFolder = SourceFolder;
            RestoreData = true;
            RestoreLog = true;
        }

        /// <summary>
        /// Any exception from the service call yields false, so a failed call and a refused restore
        /// look the same to the caller.
        /// </summary>
        public bool RestoreDatabases()
        {
            bool RestoreOk = false;
            try
            {
                RestoreOk = ULServiceClient.UniqueInstance.Command.RestoreFromBackup(BackupSourceFolder, RestoreData, RestoreLog);
            }
            catch (Exception)
            {
                RestoreOk = false;
            }
            return RestoreOk;
        }
    }
}
