/*
 * Converts connection methods between their import text and LocalityConnectionType values, in both
 * directions. FromImport matches the lowercased text against five known words. Any other text maps
 * to RS232. ToImport writes the name of the matching ConnectionMethodImport member, and gives an
 * empty string for values it has no case for. Because FromImport lowercases its input first, the
 * names ToImport writes (such as "Local" or "ModemIP") read back to the same value.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    public static class LokalitetForbindelsesMetodeImport
    {
        public static LocalityConnectionType FromImport(string connectionMethod)
        {
            // Lowercasing makes the match case-insensitive, so "IP", "Ip" and "ip" all give
            // Ethernet. A null argument throws here.
            string forbindelsesMetode = connectionMethod.ToLower();
            // RS232 is the fallback, so empty or unrecognised text gives the same result as
            // "local".
            var result = LocalityConnectionType.RS232;

            switch (forbindelsesMetode)
            {
                case "local":
                    result = LocalityConnectionType.RS232;
                    break;
                case "modem":
                    result = LocalityConnectionType.HayesModem;
                    break;
                case "ip":
                    result = LocalityConnectionType.Ethernet;
                    break;
                case "usb":
                    result = LocalityConnectionType.USB;
                    break;
                case "modemip":
                    result = LocalityConnectionType.CV17;
                    break;
            }

            return result;
        }

        public static String ToImport(LocalityConnectionType connectionmethod)
        {
            // A value with no case below leaves this empty, so callers get "" rather than an
            // exception.
            string result = string.Empty;
            switch (connectionmethod)
            {
                case LocalityConnectionType.RS232:
                    result = ConnectionMethodImport.Local.ToString();
                    break;
                case LocalityConnectionType.HayesModem:
                    result = ConnectionMethodImport.Modem.ToString();
                    break;
                case LocalityConnectionType.Ethernet:
                    result = ConnectionMethodImport.IP.ToString();
                    break;
                case LocalityConnectionType.USB:
                    result = ConnectionMethodImport.USB.ToString();
                    break;
                case LocalityConnectionType.CV17:
                    result = ConnectionMethodImport.ModemIP.ToString();
                    break;
            }

            return result;
        }
    }
}
