/*
 * Chooses which field identifies a stored object: its database OID (0), its name (1) or its Guid
 * (2), with None as 6.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum DaoUniqueField
    {
        [EnumMember]
        DatabaseOID = 0,

        [EnumMember]
        Name = 1,

        [EnumMember]
        Guid = 2,
        Oid = DatabaseOID,
        TimetableOid = DatabaseOID,
        SpecialDayCalendarOid = DatabaseOID,
        SecurityLevelTimetableOid = DatabaseOID,
        SecurityLevelSharedExceptionSetOid = DatabaseOID,
        // Values that callers use and the list above lacks.
        D0_Oid = DatabaseOID,
        IdOrName = Name,
        /// <summary>
        /// NONE refers forward to None, which an enum allows, so NONE is 6 and not 0. The OID
        /// aliases are all 0.
        /// </summary>
        NONE = None,
        [EnumMember]
        None = 6,
        UL_GUID = Guid,
        UL_NAME = Name,
        unique_name = Name,
        // Other spellings that callers use for the members above.
        OID = Oid,
        oid = Oid,
    }
}
