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
    }
}
