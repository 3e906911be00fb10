using System.Runtime.Serialization;

using Syvoto.General.Management;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// Contains identity information about a client software.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class ClientIdentity
    {
        /// <summary>
        /// Gets the client software number.
        /// </summary>
        [DataMember]
        public SoftwareNumber ClientSoftwareNumber { get; private set; }

        /// <summary>
        /// Gets the host name.
        /// </summary>
        [DataMember]
        public string HostName { get; private set; }

        /// <summary>
        /// Gets the windows user.
        /// </summary>
        [DataMember]
        public string WindowsUser { get; private set; }

        /// <summary>
        /// Gets the ip address.
        /// </summary>
        [DataMember]
        public string IpAddress { get; private set; }

        /// <summary>
        /// Gets an indicating whether client software is running on the host of the communication channel.
        /// </summary>
        [DataMember]
        public bool IsInstallPc { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ClientIdentity(SoftwareNumber softwareNumber, string hostName, string windowsUser, string ipAddress, bool isInstallPc)
        {
            // No argument is checked here, so null strings are stored as given and passed on when
            // serialized.
            ClientSoftwareNumber = softwareNumber;
            HostName = hostName;
            WindowsUser = windowsUser;
            IpAddress = ipAddress;
            // Values are set only here and in deserialization, since every setter is private.
            IsInstallPc = isInstallPc;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        private ClientIdentity()
        {}


        /// <summary>
        /// Format the object to a string.
        /// </summary>
        public override string ToString()
        {
            // All five values are quoted in the output, so a null host name, user or address shows
            // as empty quotes rather than failing.
            return string.Format("client: Software:'{0}' HostName:'{1}' WindowsUser:'{2}' IpAddress:'{3}' IsInstallPc:'{4}'", 
                ClientSoftwareNumber, HostName, WindowsUser, IpAddress, IsInstallPc);
        }
    }
}
