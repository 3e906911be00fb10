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
        // Values that callers use and the list above lacks.
        All = 3,
        PicCV72 = 4,
        Readers = 5,
    }
}
