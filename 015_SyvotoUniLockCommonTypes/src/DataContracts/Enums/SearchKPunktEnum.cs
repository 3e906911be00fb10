namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Search enumerations for KPunkts
    /// </summary>
    public enum SearchKPunktEnum
    {
        /// <summary>Search all kpunkts</summary>
        All = 0,

        /// <summary>Search one single kpunkt</summary>
        Single = 1,

        /// <summary>Search for a group of kpunkts</summary>
        Group = 2,
        // Values that callers use and the list above lacks.
        KPunkt = 3,
        KpunktGroup = 5,
        // Other spellings that callers use for the members above.
        Kpunkt = KPunkt,
    }
}
