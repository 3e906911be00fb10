/*
 * Names the kind of detail window, numbered from Unknown 0 to LocalityConnectionCV17 9; the
 * aliases after the comment reuse these values, e.g. IP equals LocalityIP (2) and TimedModem
 * equals LocalityModem (4).
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    [DataContract(Namespace = DataContractDefinitions.NAMESPACE)]
    public enum DetailWindowType
    {
        [EnumMember] Unknown = 0,
        [EnumMember] Controlpoint,

        [EnumMember] LocalityIP,
        [EnumMember] LocalityIPTimed,
        [EnumMember] LocalityModem,
        [EnumMember] LocalityCom,
        [EnumMember] LocalityUsb,

        [EnumMember] LocalityConnectionHayesModem,
        [EnumMember] LocalityConnectionTimePolled,
        [EnumMember] LocalityConnectionCV17,
        // Other spellings that callers use for the members above.
        None = Unknown,
        ControlUnit = Controlpoint,
        Com = LocalityCom,
        Usb = LocalityUsb,
        IP = LocalityIP,
        TimedIP = LocalityIPTimed,
        /// <summary>
        /// Equals LocalityConnectionTimePolled (8), which is a different value from TimedIP (3).
        /// </summary>
        TimedIPConnection = LocalityConnectionTimePolled,
        Hayes = LocalityConnectionHayesModem,
        CV17 = LocalityConnectionCV17,
        TimedModem = LocalityModem,
    }
}
