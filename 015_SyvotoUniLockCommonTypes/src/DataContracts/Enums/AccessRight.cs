/*
 * Defines access levels: Null (0), None (1), Limited (2), MixedRights (3), All (4) and AsOperator
 * (5), plus the marked extra values 7 to 10. Every unmarked name is an alias equal to one of these
 * members. For example, Read holds the same number as Limited, and Write holds the same number as
 * All.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum AccessRight
    {
        [EnumMember]
        Null = 0,

        [EnumMember]
        None = 1,

        [EnumMember]
        Limited = 2,

        [EnumMember]
        MixedRights = 3,

        [EnumMember]
        All = 4,

        /// <summary>
        /// Man bliver betragtet som operatoren, ret i forhold til OpeartorAccess'en
        /// </summary>
        [EnumMember]
        AsOperator = 5,
        // Other spellings that callers use for the members above.
        Read = Limited,
        /// <summary>
        /// The aliases only add names. Edit is the number 4, just like All, and the data contract
        /// lists only the members marked EnumMember.
        /// </summary>
        ReadOnly = Limited,
        View = Limited,
        ViewOnly = Limited,
        ReadAccess = Limited,
        ReadOnlyAccess = Limited,
        Readonly = Limited,
        ShowPageOnly = Limited,
        Restricted = Limited,
        NoAccess = None,
        Denied = None,
        Deny = None,
        Hide = None,
        Hidden = None,
        Write = All,
        Edit = All,
        Change = All,
        ReadWrite = All,
        WriteExecute = All,
        Full = All,
        FullRW = All,
        FullRight = All,
        FullControl = All,
        WriteAccess = All,
        Delete = All,
        Assign = All,
        Manage = All,
        Administrate = All,
        AdministratorAccess = All,
        Admin = All,
        Do = All,
        Dynamic = All,
        /// <summary>
        /// Unknown, NotSet and AC_UNDEFINED are 0, the same as Null and the value of a default
        /// field. None is a different value (1).
        /// </summary>
        Unknown = Null,
        NotSet = Null,
        AC_UNDEFINED = Null,
        // Values that callers use and the list above lacks.
        [EnumMember]
        cs = 7,
        [EnumMember]
        kFunction = 8,
        [EnumMember]
        Inactive = 9,
        [EnumMember]
        Locked = 10,
    }
}
