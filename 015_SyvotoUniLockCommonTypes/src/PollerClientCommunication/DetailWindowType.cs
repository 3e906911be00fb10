using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Unknown is 0, so an unset window type has no detail window.
    /// </summary>
    [DataContract(Namespace = DataContractDefinitions.NAMESPACE)]
    public enum DetailWindowType
    {
        Unknown = 0,
        Controlpoint,

        LocalityIP,
        LocalityIPTimed,
        LocalityModem,
        LocalityCom,
        LocalityUsb,

        LocalityConnectionHayesModem,
        LocalityConnectionTimePolled,
        LocalityConnectionCV17,
        // Other spellings that callers use for the members above.
        None = Unknown,
        ControlUnit = Controlpoint,
        Com = LocalityCom,
        Usb = LocalityUsb,
        IP = LocalityIP,
        TimedIP = LocalityIPTimed,
        TimedIPConnection = LocalityConnectionTimePolled,
        Hayes = LocalityConnectionHayesModem,
        CV17 = LocalityConnectionCV17,
        TimedModem = LocalityModem,
    }
}
