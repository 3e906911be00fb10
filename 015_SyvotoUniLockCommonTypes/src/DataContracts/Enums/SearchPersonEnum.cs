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
        // Values that callers use and the list above lacks.
        Person = 4,
        PersonGroup = 5,
        PersonKPunkt = 6,
    }
}
