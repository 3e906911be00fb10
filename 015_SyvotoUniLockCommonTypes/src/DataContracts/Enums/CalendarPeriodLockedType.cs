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
        FakeY2KYear = 4,
        // Other spellings that callers use for the members above: the server's period loader keeps
        // only Locked and NotLocked, the editor stores its yearly box as LockedOnDate, and the old and
        // XML imports, the calendar calculator and the exception builder name the yearly period so;
        // the control units' special-day table sends it every year as HolidayStart.
        Locked = LockedOnDate,
        LOCKED_YEARLY = LockedOnDate,
        ReoccurringYearly = LockedOnDate,
        Recurring = LockedOnDate,
        EveryYear = LockedOnDate,
        HolidayStart = LockedOnDate,
        None = NotLocked,
        OneTime = NotLocked,
    }
}
