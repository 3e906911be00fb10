using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Syvoto.SharedLibrary.Net
{
    /// <summary>
    /// Name and address lookups (IPv4).
    /// </summary>
    public static class IPLookup
    {
        /// <summary>
        /// This machine's first IPv4 address, or 127.0.0.1 when it has none.
        /// </summary>
        public static string IPFromMachineName
        {
            get
            {
                IPAddress address = GetIPFromHostName(Dns.GetHostName());
                return (address ?? IPAddress.Loopback).ToString();
            }
        }

        /// <summary>
        /// The host's IPv4 address: the text itself when it is an address, else the first IPv4
        /// address a name lookup gives; null when there is none.
        /// </summary>
        public static IPAddress GetIPFromHostName(string hostName)
        {
            if (string.IsNullOrWhiteSpace(hostName))
            {
                return null;
            }

            IPAddress address = RemoveLeadingZerosFromIPAddress(hostName);
            if (address != null)
            {
                return GetRealAddress(address);
            }

            try
            {
                return Dns.GetHostAddresses(hostName.Trim()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            }
            catch (SocketException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public static IPEndPoint GetIPEndPoint(string hostName, ushort port)
        {
            IPAddress address = GetIPFromHostName(hostName);
            return address == null ? null : new IPEndPoint(address, port);
        }

        /// <summary>
        /// Parses a dotted IPv4 address whose parts may have leading zeros (010.001.002.003 is
        /// 10.1.2.3, not octal), or any other IP address; null when the text is no address.
        /// </summary>
        public static IPAddress RemoveLeadingZerosFromIPAddress(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return null;
            }

            string[] parts = address.Trim().Split('.');
            if (parts.Length == 4 && parts.All(p => p.Length > 0 && p.All(char.IsDigit)))
            {
                byte[] bytes = new byte[4];
                for (int i = 0; i < 4; i++)
                {
                    if (!byte.TryParse(parts[i], out bytes[i]))
                    {
                        return null;
                    }
                }

                return new IPAddress(bytes);
            }

            return IPAddress.TryParse(address.Trim(), out IPAddress parsed) ? parsed : null;
        }

        /// <summary>
        /// An IPv4 address carried in an IPv6 address given as the IPv4 address itself.
        /// </summary>
        public static IPAddress GetRealAddress(IPAddress address)
        {
            return address != null && address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address;
        }

        /// <summary>
        /// The address as IPv4 text when it is (or carries) an IPv4 address, else unchanged.
        /// </summary>
        public static string GetAsIpV4Address(string address)
        {
            IPAddress parsed = RemoveLeadingZerosFromIPAddress(address);
            return parsed == null ? address : GetRealAddress(parsed).ToString();
        }

        /// <summary>
        /// As GetAsIpV4Address, with a loopback address replaced by this machine's address.
        /// </summary>
        public static string GetAsIPv4_ConvertLocalHost(string address)
        {
            IPAddress parsed = RemoveLeadingZerosFromIPAddress(address);
            if (parsed != null && IPAddress.IsLoopback(GetRealAddress(parsed)))
            {
                return IPFromMachineName;
            }

            return GetAsIpV4Address(address);
        }
    }
}
