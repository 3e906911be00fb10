namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Search enumerations for Persons
    /// </summary>
    public enum SearchPersonEnum
    {
        /// <summary>Search all persons</summary>
        All = 0,

        /// <summary>Search one single person</summary>
        Single = 1,

        /// <summary>Search for a group of persons</summary>
        Group = 2,

        /// <summary>Search one kpunkt</summary>
        KPunkt = 3,
        // Other spellings that callers use for the members above: the statistics client sets these
        // and the server's access statistics search reads them as Single, Group and KPunkt.
        Person = Single,
        PersonGroup = Group,
        PersonKPunkt = KPunkt,
    }
}
