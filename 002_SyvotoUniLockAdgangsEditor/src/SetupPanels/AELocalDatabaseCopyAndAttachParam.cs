/*
 * Bundles six strings into one IAELoaderParam: a server instance, a source file, a target file, a
 * target directory, the current account name and a single account name. Its properties stay
 * writable after construction.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    internal class AELocalDatabaseCopyAndAttachParam : IAELoaderParam
    {
        public AELocalDatabaseCopyAndAttachParam(string sqlServerInstance, string sourceDbFile, string targetDbFile, string targetDirectory, string currentAccountName, string accountName)
        {
            SQLServerInstance = sqlServerInstance;
            SourceDbFile = sourceDbFile;
            TargetDbFile = targetDbFile;
            TargetDirectory = targetDirectory;
            CurrentAccountName = currentAccountName;
            AccountName = accountName;
        }

        public string SQLServerInstance { get; set; }
        public string SourceDbFile { get; set; }
        public string TargetDbFile { get; set; }
        public string TargetDirectory { get; set; }
        public string CurrentAccountName { get; set; }
        /// <summary>
        /// A single name, unlike the array that AEAttachDatabaseParam takes.
        /// </summary>
        public string AccountName { get; set; }
    }
}
