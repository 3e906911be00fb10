namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Values 1 to 4 are progress states and 5 to 7 are errors.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum GSMModuleStatus
    {
        /// <summary>
        /// Unknown status
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// The module is in startup mode
        /// </summary>
        [EnumMember]
        Initializing = 1,

        /// <summary>
        /// The module is connecting the the GSM phone network
        /// </summary>
        [EnumMember]
        Connecting_GSMNet = 2,

        /// <summary>
        /// The module is connected the the GSM phone network
        /// </summary>
        [EnumMember]
        Connected_GSMNet = 3,

        /// <summary>
        /// The GateWay is connected the the GSM phone network
        /// </summary>
        [EnumMember]
        Connected_Gateway = 4,

        /// <summary>
        /// Error in module - the PIN code for SIM card is set wrong
        /// </summary>
        [EnumMember]
        Error_PINCodeONSIMCard = 5,

        /// <summary>
        /// Error in module - no SIMCard inserted in the module
        /// </summary>
        [EnumMember]
        Error_SIMCardNotFound = 6,

        /// <summary>
        /// GSM module not responding to server at all
        /// </summary>
        [EnumMember]
        Error_NoResponseFromModule = 7,
        // Values that callers use and the list above lacks.
        ConnectedToService = Connected_Gateway,
        [EnumMember]
        ConnectingToService = 9,
        GsmNotRegistered = Connecting_GSMNet,
        GsmOn = Initializing,
        GsmRegistered = Connected_GSMNet,
        GsmRoaming = Connected_GSMNet,
        RestartInProgress = Initializing,
        // Other spellings that callers use for the members above: the CV17 status reader and the
        // Web API mapper name the SIM card errors so.
        Error_SIMCardHasPINCode = Error_PINCodeONSIMCard,
        PinCodeError = Error_PINCodeONSIMCard,
        Error_MissingSIMCard = Error_SIMCardNotFound,
    }
}
