namespace Syvoto.UniLock.Common.Types.UniLockDataContracts
{
    /// <summary>A time table (timer) as the control units know it.</summary>
    public static class Timer
    {
        /// <summary>
        /// The kind of a time table by its OID: OID 1 is the built-in period table (always),
        /// the one a DAS work time table cannot decouple or buy time by.
        /// </summary>
        public enum Infotype : long
        {
            Periode = 1
        }
    }
}
