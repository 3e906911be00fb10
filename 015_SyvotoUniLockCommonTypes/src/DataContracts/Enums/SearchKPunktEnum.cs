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
        // Other spellings that callers use for the members above: the statistics client sets these
        // and the server's access statistics search reads them as Single and Group.
        KPunkt = Single,
        KpunktGroup = Group,
        Kpunkt = KPunkt,
    }
}
