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
        // Other spellings that callers use for the members above: the CV72 v2 update command
        // hands its firmware over as PicCV72, the CV72 v2 protocol fetches it as Readers.
        PicCV72 = CV72,
        Readers = CV72,
    }
}
