namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// enum LocalityConnectionMethod
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum LocalityConnectionMethod
    {
        /// <summary>
        /// The unknown
        /// </summary>
        [EnumMember]
        Unknown = -1,

        /// <summary>
        /// The r s232
        /// </summary>
        [EnumMember]
        RS232 = 0,

        /// <summary>
        /// The ethernet
        /// </summary>
        [EnumMember]
        Ethernet = 2,

        /// <summary>
        /// The USB
        /// </summary>
        [EnumMember]
        USB = 3,
        IP = Ethernet,
        Local = RS232,
        LocalUSB = USB,
        // Other spellings that callers use for the members above.
        LocalNetwork = Ethernet,
        EthernetIP = Ethernet,
        Ip = Ethernet,
        Usb = USB,
    }
}
