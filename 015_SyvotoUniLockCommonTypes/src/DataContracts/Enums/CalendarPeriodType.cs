/*
 * Names the kinds of day a calendar period can apply to: NormalDay at 0, Monday (1) through Sunday
 * (7), and special days A to F at 8 to 13, with further marked kinds from 14 upward. The unmarked
 * names are aliases of these members, such as the period, event group, fictive and Special_
 * spellings of each special day.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum CalendarPeriodType
    {
        [EnumMember]
        NormalDay = 0,

        [EnumMember]
        Monday,

        [EnumMember]
        Tuesday,

        [EnumMember]
        Wednesday,

        [EnumMember]
        Thursday,

        [EnumMember]
        Friday,

        [EnumMember]
        Saturday,

        [EnumMember]
        Sunday,

        [EnumMember]
        SpecialDayA,

        [EnumMember]
        SpecialDayB,

        [EnumMember]
        SpecialDayC,

        [EnumMember]
        SpecialDayD,

        [EnumMember]
        SpecialDayE,

        [EnumMember]
        SpecialDayF,
        // Other spellings that callers use for the members above.
        SUNDAY = Sunday,
        MONDAY = Monday,
        /// <summary>
        /// Each special-day letter has several aliases. For example, SpecialDayPeriodA and
        /// SpecialDayEventGroup01 both equal SpecialDayA (8).
        /// </summary>
        SpecialDayPeriodA = SpecialDayA,
        SpecialDayEventGroup01 = SpecialDayA,
        SpecialDayPeriodB = SpecialDayB,
        SpecialDayEventGroup02 = SpecialDayB,
        SpecialDayPeriodC = SpecialDayC,
        SpecialDayEventGroup03 = SpecialDayC,
        SpecialDayPeriodD = SpecialDayD,
        SpecialDayEventGroup04 = SpecialDayD,
        SpecialDayPeriodE = SpecialDayE,
        SpecialDayEventGroup05 = SpecialDayE,
        SpecialDayPeriodF = SpecialDayF,
        SpecialDayEventGroup06 = SpecialDayF,
        // Values that callers use and the list above lacks.
        [EnumMember]
        AllDayType = 14,
        [EnumMember]
        CloseFrom = 15,
        [EnumMember]
        CloseTo = 16,
        [EnumMember]
        DefaultDaytype = 17,
        [EnumMember]
        ExceptionOpenAll = 18,
        [EnumMember]
        ExceptionOpenFrom = 19,
        /// <summary>
        /// FictiveDayA to FictiveDayF reuse the special-day numbers 8 to 13, so a comparison cannot
        /// tell a fictive day from the special day with the same letter.
        /// </summary>
        FictiveDayA = SpecialDayA,
        FictiveDayB = SpecialDayB,
        FictiveDayC = SpecialDayC,
        FictiveDayD = SpecialDayD,
        FictiveDayE = SpecialDayE,
        FictiveDayF = SpecialDayF,
        /// <summary>
        /// FullWeek equals Sunday (7), so it matches Sunday in every comparison, and a switch
        /// cannot have case labels for both.
        /// </summary>
        FullWeek = Sunday,
        [EnumMember]
        LocationCode = 27,
        [EnumMember]
        NoSelection = 28,
        [EnumMember]
        NotApplicable = 29,
        [EnumMember]
        OpenAll = 30,
        [EnumMember]
        OpenFrom = 31,
        Special_A = SpecialDayA,
        Special_B = SpecialDayB,
        Special_C = SpecialDayC,
        Special_D = SpecialDayD,
        Special_E = SpecialDayE,
        Special_F = SpecialDayF,
        [EnumMember]
        Specific = 38,
        [EnumMember]
        Undefined = 39,
        [EnumMember]
        Unknown = 40,
        [EnumMember]
        Workday = 41,
    }
}
