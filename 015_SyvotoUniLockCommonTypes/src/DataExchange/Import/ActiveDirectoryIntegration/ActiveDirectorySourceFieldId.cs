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
      /// <summary>
      /// Values travel in WCF data contracts and stored sync settings, so existing numbers must
      /// never be renumbered or reused.
      /// </summary>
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
      [EnumMember] FieldNormalKeyData = 270,
      [EnumMember] FieldSecondKeyData = 271,
      [EnumMember] FieldThirdKeyData = 272,
      [EnumMember] FieldFourthKeyData = 273,
      [EnumMember] FieldPinCode = 275,
   }
}
