namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Starts at 1; LockedOnDate is implicitly 2.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum CalendarPeriodLockedType
    {
        [EnumMember]
        NotLocked = 1,

        [EnumMember]
        LockedOnDate,
        // Values that callers use and the list above lacks.
        [EnumMember]
        EveryYear = 3,
        [EnumMember]
        FakeY2KYear = 4,
        [EnumMember]
        HolidayStart = 5,
        [EnumMember]
        LOCKED_YEARLY = 6,
        [EnumMember]
        Locked = 7,
        [EnumMember]
        None = 0,
        [EnumMember]
        OneTime = 9,
        [EnumMember]
        Recurring = 10,
        [EnumMember]
        ReoccurringYearly = 11,
    }
}
