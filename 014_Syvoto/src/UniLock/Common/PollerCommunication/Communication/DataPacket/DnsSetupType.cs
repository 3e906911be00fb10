/*
 * Holds the primary and secondary DNS server addresses as four-byte arrays and formats them for
 * display through FormatUtils.
 */
using System;
using Syvoto.SharedLibrary.Formatting;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DnsSetupType
    {
        public DnsSetupType()
        {
            Primary = new byte[4];
            Secondary = new byte[4];
        }
        public Byte[] Primary { get; set; }
        public Byte[] Secondary { get; set; }

        public string PrimaryString
        {
            get
            {
                return FormatUtils.FormatIPAddress( Primary );
            }
        }

        public string SecondaryString
        {
            get
            {
                return FormatUtils.FormatIPAddress( Secondary );
            }
        }

        /// <summary>
        /// Copies bytes into this instance's existing arrays, so references held to them stay
        /// valid. Array.Copy throws if a source array is longer than the target.
        /// </summary>
        public void CopyFrom( DnsSetupType source )
        {
            Array.Copy( source.Primary, Primary, source.Primary.Length );
            Array.Copy( source.Secondary, Secondary, source.Secondary.Length );
        }
    }
}
