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
        // Other spellings that callers use for the members above: the card print and renderer read
        // the orientation the designer sets (Landscape/Portrait) as Horizontal/Vertical.
        Horizontal = Landscape,
        Vertical = Portrait,
    }
}
