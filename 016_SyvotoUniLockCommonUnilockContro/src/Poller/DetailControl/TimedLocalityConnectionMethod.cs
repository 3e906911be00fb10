namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// Different communication methods used to connect to field device
    /// </summary>
    public enum TimedLocalityConnectionMethod
    {
        /// <summary>
        /// Values are given explicitly and out of declared order, so the number, not the position,
        /// identifies each method.
        /// </summary>
        Ethernet = 2,
        RS232Modem = 1,
        EthernetModemCV17 = 4,
    }
}
