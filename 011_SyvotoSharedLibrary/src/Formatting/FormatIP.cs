using System;

namespace Syvoto.SharedLibrary.Formatting
{
    public static class FormatIP
    {
        /// <summary>
        /// The host (IP address or name) of an address given as a URL ("http://10.0.0.5:80/onvif")
        /// or as host[:port]; with includePort the port is kept when there is one. Null for no
        /// address.
        /// </summary>
        public static string GetIP(this string address, bool includePort)
        {
            GetIP(address, includePort, out string ip);
            return ip;
        }

        /// <summary>
        /// As GetIP; false when the address is no valid URL or host (ip is then the address as
        /// given, trimmed).
        /// </summary>
        public static bool GetIP(this string address, bool includePort, out string ip)
        {
            ip = address?.Trim();
            if (string.IsNullOrWhiteSpace(address))
            {
                ip = null;
                return false;
            }

            string text = ip.Contains("://") ? ip : "http://" + ip;
            if (!Uri.TryCreate(text, UriKind.Absolute, out Uri uri) || string.IsNullOrEmpty(uri.Host))
            {
                return false;
            }

            ip = includePort && !uri.IsDefaultPort ? uri.Host + ":" + uri.Port : uri.Host;
            return true;
        }
    }
}
