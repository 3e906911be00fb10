/*
 * Gives each device type the label shown for it. None becomes an empty string, and any value
 * without its own case, such as an integer cast to the enum, becomes "-".
 */
#region using statements

using Syvoto.UniLock.Common.Types.DataContracts;

#endregion using statements

namespace Syvoto.UniLock.Common.Types
{
    public static class ULDeviceTypeExtensions
    {
        public static string ToDisplayString(this ULDeviceType type)
		{
            switch (type)
            {
                case ULDeviceType.LS10: return "LS10-230V";
                case ULDeviceType.LS10IP: return "LS10-IP";
                case ULDeviceType.CV72: return "CV72 v2";
                case ULDeviceType.CV12: return "CV12";
                case ULDeviceType.CV17: return "CV17";
                case ULDeviceType.CV61: return "CV61";
                case ULDeviceType.None: return "";
                default: return "-";
            }
        }
    } // class
} // namespace
