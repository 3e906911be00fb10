using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Syvoto.SharedLibrary.Dotnet.Extensions
{
    /// <summary>
    /// Where the current WCF call comes from; empty outside a service call.
    /// </summary>
    public static class InitAddress
    {
        /// <summary>
        /// The caller's IP address.
        /// </summary>
        public static string SourceAddress
        {
            get
            {
                OperationContext context = OperationContext.Current;
                if (context == null || !context.IncomingMessageProperties.ContainsKey(RemoteEndpointMessageProperty.Name))
                {
                    return string.Empty;
                }

                return ((RemoteEndpointMessageProperty)context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name]).Address;
            }
        }

        /// <summary>
        /// The caller's host name (its address when the name cannot be looked up).
        /// </summary>
        public static string HostName
        {
            get
            {
                string address = SourceAddress;
                if (string.IsNullOrEmpty(address))
                {
                    return string.Empty;
                }

                try
                {
                    return Dns.GetHostEntry(address).HostName;
                }
                catch (SocketException)
                {
                    return address;
                }
            }
        }
    }
}
