/*
 * Holds a hostname, address and port, all as strings, for the poller data contract. Every
 * constructor and the copy overload funnel into the three-string CopyFrom, and the default
 * instance has three empty strings.
 */
using System;
using System.Runtime.Serialization;
using getCopy = Syvoto.SharedLibrary.Interfaces.ICopyable<Syvoto.UniLock.Common.Types.PollerClientCommunication.IPAddressInfo>;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{

    [KnownType(typeof(IPAddressInfo))]
    [DataContract(Namespace = PollerProtocolDefinition.DataContractNamespace)]
    public class IPAddressInfo : getCopy
    {
        public IPAddressInfo(string Hostname, string Address, string Port)
        {
            CopyFrom(Hostname, Address, Port);
        }


        public IPAddressInfo(IPAddressInfo Source)
        {
            CopyFrom(Source);
        }


        public IPAddressInfo()
        {
            CopyFrom(string.Empty, string.Empty, string.Empty);
        }


        [DataMember]
        public string Hostname { get; set; }


        [DataMember]
        public string Address { get; set; }


        [DataMember]
        public string Port { get; set; }

        public string AddressView
        {
            get
            {
                // Address is shown only when Hostname is non-empty. With a null or empty Hostname
                // the result is empty even if Address is set.
                if (!String.IsNullOrEmpty(Hostname))
                    return Address;

                return string.Empty;
            }
        }

        public virtual void CopyFrom(IPAddressInfo source)
        {
            // A null source leaves the current values unchanged.
            if (source == null)
            {
                return;
            }

            CopyFrom(source.Hostname, source.Address, source.Port);
        }

        public virtual void CopyFrom(string Hostname, string Address, string Port)
        {
            this.Hostname = Hostname;
            this.Address = Address;
            this.Port = Port;
        }
    }
}
