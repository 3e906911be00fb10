namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    /// <summary>
    /// The NewAndOldXRef (New and Old Cross Reference) class maintains a mapping between log entry OID and
    /// the original log entry id
    /// </summary>
    public class NewAndOldXRef
    {
        /// <summary>
        /// Shares a 64-bit OID with a 32-bit old id.
        /// </summary>
        public long LogEntryOidNew { get; set; }

        public uint LogEntryOidOld { get; set; }

        public bool IsConverted { get; set; }
    }
}
