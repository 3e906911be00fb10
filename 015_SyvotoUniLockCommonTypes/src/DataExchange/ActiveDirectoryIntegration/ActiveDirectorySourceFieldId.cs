using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ActiveDirectoryIntegration
{
    /// <summary>
    /// defines which fields of a person will be exported into the AD domain
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum ActiveDirectorySourceFieldId
    {
        /// <summary>
        /// unilock user field 1
        /// </summary>
        [EnumMember]
        Field1 = 1,

        /// <summary>
        /// unilock user field 2
        /// </summary>
        [EnumMember]
        Field2,

        /// <summary>
        /// unilock user field 3
        /// </summary>
        [EnumMember]
        Field3,

        /// <summary>
        /// unilock user field 4
        /// </summary>
        [EnumMember]
        Field4,

        /// <summary>
        /// unilock user field 5
        /// </summary>
        [EnumMember]
        Field5,

        /// <summary>
        /// unilock user field 6
        /// </summary>
        [EnumMember]
        Field6,

        /// <summary>
        /// unilock user field 7
        /// </summary>
        [EnumMember]
        Field7,

        /// <summary>
        /// unilock user field 8
        /// </summary>
        [EnumMember]
        Field8,

        /// <summary>
        /// unilock user field 9
        /// </summary>
        [EnumMember]
        Field9,

        /// <summary>
        /// unilock user field 10
        /// </summary>
        [EnumMember]
        Field10,

        /// <summary>
        /// unilock user field 11
        /// </summary>
        [EnumMember]
        Field11,

        /// <summary>
        /// unilock user field 12
        /// </summary>
        [EnumMember]
        Field12,

        /// <summary>
        /// unilock user field 13
        /// </summary>
        [EnumMember]
        Field13,

        /// <summary>
        /// field containing the picture path
        /// </summary>
        [EnumMember]
        FieldPicturePath = 200,

        /// <summary>
        /// field containing the validity expiration date
        /// </summary>
        [EnumMember]
        FieldValidityExpires = 226,

        /// <summary>
        /// field containing the normal key data
        /// </summary>
        [EnumMember]
        FieldNormalKeyData = 270,

        /// <summary>
        /// field containing the second key data
        /// </summary>
        [EnumMember]
        FieldSecondKeyData,

        /// <summary>
        /// field containing the third key data
        /// </summary>
        [EnumMember]
        FieldThirdKeyData,

        /// <summary>
        /// field containing the fourth key data
        /// </summary>
        [EnumMember]
        FieldFourthKeyData,

        /// <summary>
        /// field containing the pin code
        /// </summary>
        [EnumMember]
        FieldPinCode = 275,
        // Other spellings and values that callers use.
        FourthKey = FieldFourthKeyData,
        MasterDataField1 = Field1,
        MasterDataField10 = Field10,
        MasterDataField11 = Field11,
        MasterDataField12 = Field12,
        MasterDataField13 = Field13,
        MasterDataField2 = Field2,
        MasterDataField3 = Field3,
        MasterDataField4 = Field4,
        MasterDataField5 = Field5,
        MasterDataField6 = Field6,
        MasterDataField7 = Field7,
        MasterDataField8 = Field8,
        MasterDataField9 = Field9,
        NormalKey = FieldNormalKeyData,
        PersonPicture = FieldPicturePath,
        PinCode = FieldPinCode,
        SecondKey = FieldSecondKeyData,
        ThirdKey = FieldThirdKeyData,
        Validity = FieldValidityExpires,
    }
}
