namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Landscape is 0, so it is the default orientation.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum IDCardOrientationEnum
    {
        [EnumMember]
        Landscape = 0,
        
        [EnumMember]
        Portrait = 1,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Horizontal = 2,
        [EnumMember]
        Vertical = 3,
    }
}
