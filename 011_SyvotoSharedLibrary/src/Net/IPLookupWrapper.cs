using System.Net;

namespace Syvoto.SharedLibrary.Net.Ping
{
    /// <summary>
    /// The address lookups a unit uses, as an interface so another lookup can be given.
    /// </summary>
    public interface IIPLookup
    {
        IPAddress GetIPFromHostName(string hostName);

        IPAddress RemoveLeadingZerosFromIPAddress(string address);

        IPAddress GetRealAddress(IPAddress address);

        IPEndPoint GetIPEndPoint(string hostName, ushort port);
    }

    /// <summary>
    /// IIPLookup through the static IPLookup.
    /// </summary>
    public class IPLookupWrapper : IIPLookup
    {
        public IPAddress GetIPFromHostName(string hostName)
        {
            return IPLookup.GetIPFromHostName(hostName);
        }

        public IPAddress RemoveLeadingZerosFromIPAddress(string address)
        {
            return IPLookup.RemoveLeadingZerosFromIPAddress(address);
        }

        public IPAddress GetRealAddress(IPAddress address)
        {
            return IPLookup.GetRealAddress(address);
        }

        public IPEndPoint GetIPEndPoint(string hostName, ushort port)
        {
            return IPLookup.GetIPEndPoint(hostName, port);
        }
    }
}
