/*
 * Holds a registration address in one of three forms, chosen by AddressType: 1 for a URL, 2 for
 * IPv4 bytes, 3 for IPv6 bytes. ToString picks the display text from that type. CopyFrom copies
 * all forms into this instance.
 */
using System;
using Syvoto.SharedLibrary.Formatting;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class RegistrationAddressType
    {
        public RegistrationAddressType()
        {
            // Starts as the URL form with an empty URL, so ToString returns "-" until data is
            // filled in.
            AddressType = 0x01;
            URL = string.Empty;
            IPV4 = new byte[4];
            IPV6 = new byte[16];	
        }
        public Byte AddressType { get; set; }
        public string URL { get; set; }
        public Byte[] IPV4 { get; set; }
        public Byte[] IPV6 { get; set; }

        public override string ToString()
        {
            string result = string.Empty;

            if (AddressType == 0x01)
            {
                result = URL;
                // A null, empty or whitespace URL is shown as "-".
                if (string.IsNullOrWhiteSpace( result ))
                {
                    result = "-";
                }
            }
            else if (AddressType == 0x02) // IPV4 
            {
                result = FormatUtils.FormatIPAddress( IPV4 );
            }
            else if (AddressType == 0x03) // IPV6 
            {
                // IPv6 bytes are not formatted here; a fixed Danish message is returned instead.
                result = "IPV6 er ikke implementeret endnu";
            }
            else
            {
                result = "Ukendt adresseformat";
            }
            return result;
        }

        /// <summary>
        /// The arrays are copied into the existing ones, so each source array must fit the 4- and
        /// 16-byte targets.
        /// </summary>
        public void CopyFrom( RegistrationAddressType source )
        {
            AddressType = source.AddressType;
            URL = source.URL;
            Array.Copy( source.IPV4, IPV4, source.IPV4.Length );
            Array.Copy( source.IPV6, IPV6, source.IPV6.Length );
        }
    }
}
