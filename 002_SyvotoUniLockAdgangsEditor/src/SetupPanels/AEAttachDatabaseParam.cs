/*
 * Bundles a server instance name, an install path, the current account name and further account
 * names into one IAELoaderParam. All of its properties stay writable after construction.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    internal class AEAttachDatabaseParam : IAELoaderParam
    {
        public AEAttachDatabaseParam(string serverInstanceName, string databaseInstallPath, string currentAccountName, params string[] accountNames)
        {
            ServerInstanceName = serverInstanceName;
            DatabaseInstallPath = databaseInstallPath;
            CurrentAccountName = currentAccountName;
            // Called with no extra names, this is an empty array.
            AccountNames = accountNames;
        }

        public string ServerInstanceName { get; set; }
        public string DatabaseInstallPath { get; set; }
        public string CurrentAccountName { get; set; }
        public string[] AccountNames { get; set; }
    }
}
