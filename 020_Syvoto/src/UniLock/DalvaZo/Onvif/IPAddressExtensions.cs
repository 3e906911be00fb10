/*
 * Checks strings for IPv4 multicast addresses with regular expressions; any exception is swallowed
 * and read as false.
 */
using System.Text.RegularExpressions;

namespace Syvoto.UniLock.DalvaZo.Onvif
{
    public static class IPAddressExtensions
    {
        public static bool IsValidMulticastIP4(this string address)
        {
            try
            {
                if (string.IsNullOrEmpty(address))
                    return false;

                if (Regex.IsMatch(address, @"^(2(2[4-9]|3\d))(\.(2([0-4]\d|5[0-5])|[0-1]{0,1}\d{1,2})){3}$"))
                {
                    if (Regex.IsMatch(address, @"^224(.0{1,3}){3}$"))
                        return false;

                    return true;
                }
            }
            catch { }
            return false;
        }

        public static bool IsValidMulticastIP6(this string address)
        {
            try
            {
                if (string.IsNullOrEmpty(address))
                    return false;
            }
            catch { }
            return false;
        }
    }
}
