namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The numbers are shared slots: several members hold the same value, and gaps are left on
    /// purpose.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum LicenseRight
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        ExtraWorkstations = 1,

        /// <summary>
        /// ExtraWorkstations, CanRunAccessStatistics and CanRunCfgEditor all equal 1, so they
        /// cannot be told apart and switch statements cannot list them separately.
        /// </summary>
        [EnumMember]
        CanRunAccessStatistics = 1, // Har medtaget denne i stedet for CanRunOperationLog, for jeg vil gerne

        // bruge samme plads.
        [EnumMember]
        CanRunCfgEditor = 1,

        [EnumMember]
        MaxNoOfKPunkts = 5,

        [EnumMember]
        CanUseManyOperators = 6,

        [EnumMember]
        CanUsePersonPicture = 7,

        [EnumMember]
        CanUseDataExport = 8,

        [EnumMember]
        CanUseAccessRegistration = 9,

        /// <summary>
        /// Values 10, 12, 13, 17 and 19 to 21 are unused; do not reuse them without checking stored
        /// licences.
        /// </summary>
        [EnumMember]
        CanUseLocalities = 11, // LicenceFlag38

        /// <summary>
        /// Removed as a feature, but the number is kept and must not be given to a new right.
        /// </summary>
        [EnumMember]
        CanUseFictiveSpecialdays = 14, // Fiktive specialdage -- Fjernet, men org. nr beholdes for reference.
        
        [EnumMember]
        CanUseDAS = 15, // DAS

        [EnumMember]
        CanUseDASGroups = 16, // Sammettede alarmkredsløb
        
        [EnumMember]
        CanUseExternalLogs = 18, // Externe alarmer
       
        [EnumMember]
        CanUseValidityPeriods = 22, // LicenceFlag27 //Gyldighedsperioder i systemet
        
        [EnumMember]
        CanRunULImport = 23, // Må køre UNiLim import
       
        [EnumMember]
        CanRunAreaView = 24, // Må køre areaview
       
        [EnumMember]
        CanUseIDCardDesign = 25,
       
        [EnumMember]
        CanUseVideo = 26,
       
        [EnumMember]
        CanUseWebApi = 27,
       
        [EnumMember]
        CanUseMoreSpecialDayCalendars = 28
    }
}
