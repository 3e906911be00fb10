using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Syvoto.SharedLibrary.Net
{
    /// <summary>
    /// The MAC address of a device on the local network, by ARP (iphlpapi SendARP). Answers are
    /// kept until ResetDevicesList.
    /// </summary>
    public static class GetMACFromIP
    {
        private static readonly Dictionary<string, string> s_Devices = new Dictionary<string, string>();
        private static readonly object s_Lock = new object();

        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        private static extern int SendARP(int destIp, int srcIp, byte[] macAddress, ref uint macAddressLength);

        /// <summary>
        /// The MAC address as "00-11-22-33-44-55"; empty when the device does not answer or the
        /// address is no IPv4 address.
        /// </summary>
        public static string GetMACAddressFromIP(this string ipAddress)
        {
            if (string.IsNullOrWhiteSpace(ipAddress))
            {
                return string.Empty;
            }

            lock (s_Lock)
            {
                if (s_Devices.TryGetValue(ipAddress, out string known))
                {
                    return known;
                }
            }

            string mac = string.Empty;
            if (IPAddress.TryParse(ipAddress, out IPAddress address) && address.AddressFamily == AddressFamily.InterNetwork)
            {
                try
                {
                    byte[] buffer = new byte[6];
                    uint length = (uint)buffer.Length;
                    if (SendARP(BitConverter.ToInt32(address.GetAddressBytes(), 0), 0, buffer, ref length) == 0)
                    {
                        mac = BitConverter.ToString(buffer, 0, (int)length);
                    }
                }
                catch (DllNotFoundException)
                {
                    // No iphlpapi (not Windows): no ARP lookup.
                }
                catch (EntryPointNotFoundException)
                {
                }
            }

            lock (s_Lock)
            {
                s_Devices[ipAddress] = mac;
            }

            return mac;
        }

        /// <summary>
        /// Forgets the addresses looked up so far.
        /// </summary>
        public static void ResetDevicesList()
        {
            lock (s_Lock)
            {
                s_Devices.Clear();
            }
        }
    }
}
