/*
 * Holds an IPv4 address, netmask and gateway, each as a four-byte array.
 */
using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class IPV4SetupType
    {
        public IPV4SetupType()
        {
            IPAddress = new byte[4];
            Netmask = new byte[4];
            Gateway = new byte[4];
        }

        public Byte[] IPAddress { get; set; }
        public Byte[] Netmask { get; set; }
        public Byte[] Gateway { get; set; }

        /// <summary>
        /// Copies the contents in place rather than replacing the arrays; each source array must
        /// not be longer than its target.
        /// </summary>
        public void CopyFrom( IPV4SetupType source )
        {
            Array.Copy( source.IPAddress, IPAddress, source.IPAddress.Length );
            Array.Copy( source.Netmask, Netmask, source.Netmask.Length );
            Array.Copy( source.Gateway, Gateway, source.Gateway.Length );
        }
    }
}
