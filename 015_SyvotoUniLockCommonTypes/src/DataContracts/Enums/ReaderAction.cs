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
        // Other spellings that callers use for the members above: the server's area monitoring
        // adds a person on CheckAreaStatus and removes one on NoAction, the editor's readers
        // default to EntranceControl/ExitControl.
        EntranceControl = RegisterInside,
        CheckAreaStatus = RegisterInside,
        ExitControl = RegisterOutside,
        NoAction = RegisterOutside,
    }
}
