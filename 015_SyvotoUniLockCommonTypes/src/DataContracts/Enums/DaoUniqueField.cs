namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Which field identifies an object as unique.
    /// </summary>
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
        [EnumMember]
        D0_Oid = 3,
        [EnumMember]
        IdOrName = 4,
        NONE = None,
        [EnumMember]
        None = 6,
        [EnumMember]
        UL_GUID = 13,
        [EnumMember]
        UL_NAME = 14,
        [EnumMember]
        unique_name = 16,
        // Other spellings that callers use for the members above.
        OID = Oid,
        oid = Oid,
    }
}
