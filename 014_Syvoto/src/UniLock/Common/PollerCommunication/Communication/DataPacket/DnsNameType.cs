/*
 * Holds a DNS registration status and name, and turns them into display text. The name is shown
 * only when the status is NameRegistered; other codes map to fixed Danish messages.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DnsNameType
    {
        /// <summary>
        /// Defaults to registered with an empty name, so NameOrErrorString returns an empty string
        /// until values are set.
        /// </summary>
        public DnsNameType()
        {
            StatusCode = DNSRegistrationCode.NameRegistered;
            Name = string.Empty;
        }

        public DNSRegistrationCode StatusCode { get; set; }
        public string Name { get; set; }

        public string NameOrErrorString
        {
            get
            {
                string result;

                switch (StatusCode)
                {
                    case DNSRegistrationCode.NameRegistered:
                        result = Name;
                        break;
                    case DNSRegistrationCode.NOT_REGISTERED_IN_PROGRESS:
                        result = "Registrering i gang";
                        break;
                    // These four failure codes share one error message; any code not listed falls
                    // to the unknown-status text.
                    case DNSRegistrationCode.NOT_REGISTERED_TIMEOUT:
                    case DNSRegistrationCode.NOT_REGISTERED_APPLICATION_ERROR:
                    case DNSRegistrationCode.NOT_REGISTERED_SERVER_ERROR:
                    case DNSRegistrationCode.NOT_REGISTERED_SERVER_NOT_RESONSIBLE:
                        result = "Ikke registreret - Fejl under registrering";
                        break;
                    default:
                        result = "Ukendt status";
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Copies both fields by assignment; the string reference is shared, which is harmless
        /// because strings are immutable.
        /// </summary>
        public void CopyFrom( DnsNameType source )
        {
            StatusCode = source.StatusCode;
            Name = source.Name;
        }
    }
}
