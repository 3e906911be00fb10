namespace Syvoto.SharedLibrary.Win32.WMI.ComponentModel
{
    /// <summary>
    /// Win32_Share.Status values (the text WMI gives, without spaces).
    /// </summary>
    public enum ShareStatus
    {
        Unknown,
        OK,
        Error,
        Degraded,
        Starting,
        Stopping,
        Service,
        Stressed,
        NonRecover
    }
}
