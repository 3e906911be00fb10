/*
 * Numeric ids for the source fields an Active Directory import can fill. They are serialized under
 * a data contract, so only members marked EnumMember are names in the contract. Master data slots
 * take 1 to 13 and the special fields start at 200; the unmarked names further down share the
 * values of marked members.
 */
using System.Runtime.Serialization;

#pragma warning disable 1591 // Ignore missing XML comment warnings

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration
{

   ///<summary>
   ///Active Directory field ids
   ///</summary>
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum ActiveDirectorySourceFieldId
   {
      [EnumMember] Field1 = 1,
      [EnumMember] Field2 = 2,
      [EnumMember] Field3 = 3,
      [EnumMember] Field4 = 4,
      [EnumMember] Field5 = 5,
      [EnumMember] Field6 = 6,
      [EnumMember] Field7 = 7,
      [EnumMember] Field8 = 8,
      [EnumMember] Field9 = 9,
      [EnumMember] Field10 = 10,
      [EnumMember] Field11 = 11,
      [EnumMember] Field12 = 12,
      [EnumMember] Field13 = 13,
      // Min value of 200 to not colide with other fields in sync settings
      [EnumMember] FieldPicturePath = 200,
      [EnumMember] FieldValidityExpires = 226,
      /// <summary>
      /// The four key data fields take 270 to 273 in order, and the pin code is at 275.
      /// </summary>
      [EnumMember] FieldNormalKeyData = 270,
      [EnumMember] FieldSecondKeyData = 271,
      [EnumMember] FieldThirdKeyData = 272,
      [EnumMember] FieldFourthKeyData = 273,
      [EnumMember] FieldPinCode = 275,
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
