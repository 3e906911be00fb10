using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Specifies ways we can modify people with a property "ReaderAction"
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum ReaderAction
    {
        /// <summary>No change</summary>
        [EnumMember] NoChange = 0,

        /// <summary>Register person inside</summary>
        [EnumMember] RegisterInside = 1,

        /// <summary>Register person outside</summary>
        [EnumMember] RegisterOutside = 2,
        // Values that callers use and the list above lacks.
        [EnumMember]
        CheckAreaStatus = 3,
        [EnumMember]
        EntranceControl = 4,
        [EnumMember]
        ExitControl = 5,
        [EnumMember]
        NoAction = 6,
    }
}
