using System;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// Checks the host a video server login names.
    /// </summary>
    internal static class ValidateDomain
    {
        /// <summary>
        /// True for a DNS host name or an IPv4/IPv6 address.
        /// </summary>
        public static bool IsValidDomainName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && Uri.CheckHostName(name.Trim()) != UriHostNameType.Unknown;
        }
    }
}
