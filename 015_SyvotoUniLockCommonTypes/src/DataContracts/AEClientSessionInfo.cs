using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts
{
    [DataContract(Namespace = NamespaceConstants.GLOBAL_DATACONTRACT_NAMESPACE_ATTR)]
    public class AEClientSessionInfo
    {
        [DataMember]
        public string Guid { get; set; }

        [DataMember]
        public string LastPing { get; set; }

        [DataMember]
        public string IP { get; private set; }

        [DataMember]
        public string Hostname { get; private set; }

        [DataMember]
        public string WindowsUsername { get; private set; }

        [DataMember]
        public string Uptime { get; private set; }

        [DataMember]
        public bool IsInstallPC { get; private set; }

        [DataMember]
        public SoftwareNumber SwClientType { get; private set; }

        [DataMember]
        public string OperatorName { get; private set; }

        public AEClientSessionInfo(string guid, string clientIp, string clientHostname, bool installPC, TimeSpan currentUptime, DateTime lastPingtime, SoftwareNumber swNumber,
                                   string operatorName, string windowsUser)
        {
            Guid = guid;
            // Keeps only the 24-hour time of day, e.g. 14:05:09, and drops the date, so pings on
            // different days look alike.
            LastPing = lastPingtime.ToString("HH:mm:ss");
            IsInstallPC = installPC;
            // TimeSpan text is in the form d.hh:mm:ss, e.g. "1.02:03:04" for one day and a bit
            // over two hours.
            Uptime = currentUptime.ToString();
            SwClientType = swNumber;
            IP = clientIp;
            // Install PCs get a suffix, so "ws1" becomes "ws1 (Installations-pc)". The plain
            // hostname is not kept anywhere else.
            Hostname = IsInstallPC ? string.Format("{0} (Installations-pc)", clientHostname) : clientHostname;
            OperatorName = operatorName;
            WindowsUsername = windowsUser;
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", IP, Hostname);
        }
    }
}
