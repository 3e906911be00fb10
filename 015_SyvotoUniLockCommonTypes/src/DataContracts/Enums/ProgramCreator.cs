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
        ProgramCreatorNone = All
    }
}
