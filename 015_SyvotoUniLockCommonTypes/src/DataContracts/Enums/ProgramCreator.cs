using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     The program creator is the entity that has created a program in the database
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum ProgramCreator
    {
        /// <summary>
        ///     Indicating a program can be created in all ways.
        /// </summary>
        [EnumMember] All = 0,

        /// <summary>
        ///     Indicating a program was created by a user manually
        /// </summary>
        [EnumMember] Manual = 1,

        /// <summary>
        ///     Indicating a program was created by an import
        /// </summary>
        [EnumMember] Import = 2,
        ProgramCreatorNone = All,
        // Other spellings that callers use for the members above.
        all = All,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ActiveDirectory = 3,
        [EnumMember]
        AdgangsEditor = 4,
        ConventusIntegration = Import,
        [EnumMember]
        ConvertAccess = 6,
        [EnumMember]
        EasyConnect = 7,
        [EnumMember]
        Konventus = 8,
        [EnumMember]
        NotDefined = 9,
        [EnumMember]
        OPPE = 10,
        [EnumMember]
        Online = 11,
        [EnumMember]
        PersonsEditor = 12,
        [EnumMember]
        System = 14,
        ULServerImport = Import,
        [EnumMember]
        ULXML = 16,
        UniLockImport = Import,
        [EnumMember]
        UniLock_Unknown = 18,
        [EnumMember]
        Unknown = 19,
        // Values that callers use and the list above lacks.
        [EnumMember]
        CalenderIntegration = 20,
        [EnumMember]
        Syvoto = 21,
    }
}
