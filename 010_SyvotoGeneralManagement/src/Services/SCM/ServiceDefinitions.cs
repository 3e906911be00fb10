namespace Syvoto.General.Management.Services.SCM
{
    /// <summary>
    /// State of a Windows service.
    /// </summary>
    public enum SystemServiceControllerStatus
    {
        Unknown = 0,
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    /// <summary>
    /// Start mode of a Windows service, named as Win32_Service gives it.
    /// </summary>
    public enum SystemServiceStartMode
    {
        Boot,
        System,
        Auto,
        Manual,
        Disabled
    }
}
