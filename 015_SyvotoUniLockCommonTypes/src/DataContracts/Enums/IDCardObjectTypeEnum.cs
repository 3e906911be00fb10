/*
 * Names the kinds of object on an ID card: Text (0), Graphic (1) and Picture (2). The
 * IDCard-prefixed kinds, 3 to 5, are separate values rather than aliases, so IDCardPicture (4)
 * does not equal Picture (2).
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum IDCardObjectTypeEnum
    {
        [EnumMember]
        Text = 0,
        
        [EnumMember]
        Graphic = 1,
        
        [EnumMember]
        Picture = 2,
        // Values that callers use and the list above lacks.
        [EnumMember]
        IDCardGraphics = 3,
        [EnumMember]
        IDCardPicture = 4,
        [EnumMember]
        IDCardTextType = 5,
    }
}
