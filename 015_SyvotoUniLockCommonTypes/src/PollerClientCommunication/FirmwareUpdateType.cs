namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Members are numbered 0 to 2 in this order; reordering changes stored values.
    /// </summary>
    public enum FirmwareUpdateType
    {
        CV12,
        CV72,
        CV17,
        Readers
    }
}
