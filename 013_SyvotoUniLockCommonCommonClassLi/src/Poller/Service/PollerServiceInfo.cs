using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.Service
{
    /// <summary>
    /// Where the server is installed, as the server last told it (<see cref="Update"/>).
    /// </summary>
    public class PollerIntallInfo
    {
        private static string s_InstallDirectory = string.Empty;
        private static string s_InstallPc = string.Empty;
        private static string s_DataDirectory = string.Empty;
        private static string s_Share = string.Empty;

        /// <summary>
        /// Asks the server for its install folder, PC, data folder and program share.
        /// </summary>
        public static void Update()
        {
            ULServiceClient.UniqueInstance.Command.GetPollerInstallProperties(out s_InstallDirectory, out s_InstallPc, out s_DataDirectory, out s_Share);
        }

        public string InstallDirecotry => s_InstallDirectory;
        public string InstallPc => s_InstallPc;
        public string DataDirectory => s_DataDirectory;
        public string Share => s_Share;
    }

    /// <summary>
    /// The clients connected to the server.
    /// </summary>
    public class PollerServiceClientInfo
    {
        public List<AEClientSessionInfo> ClientList => ULServiceClient.UniqueInstance.Command.GetClientList();
    }

    /// <summary>
    /// The program kinds of the connected clients.
    /// </summary>
    public static class SwClientType
    {
        public const SoftwareNumber PollerService = SoftwareNumber.PollerService;
    }
}
