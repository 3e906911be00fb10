namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Unknown follows WaitForCompletion and so has the value 3.
    /// </summary>
    public enum ChecksumStatus
    {
        OK = 0,
        Error = 1,
        WaitForCompletion = 2,
        Unknown,
        // Other spellings that callers use for the members above.
        Fault = Error,
        Unavailable = Unknown,
    }
}
