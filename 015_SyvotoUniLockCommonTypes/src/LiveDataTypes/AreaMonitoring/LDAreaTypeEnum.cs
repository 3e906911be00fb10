using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring
{
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum LDAreaTypeEnum
   {
      /// <summary>
      /// Starts at 1, so a zero value matches no area type.
      /// </summary>
      [EnumMember] PersonOverview = 1,
      [EnumMember] Outside = 2,
      [EnumMember] Area = 3,
      // Other spellings that callers use for the members above.
      AREA = Area,
      OUTSIDE = Outside,
      // Values that callers use and the list above lacks.
      [EnumMember]
      APBNodeArea = 4,
      [EnumMember]
      AccessArea = 5,
      [EnumMember]
      ApbSmallArea = 6,
      [EnumMember]
      AreaType = 7,
      [EnumMember]
      Door = 8,
      [EnumMember]
      NoIn_Out_Area = 9,
      [EnumMember]
      OutsideAreaMonOID = 10,
      [EnumMember]
      PersonList = 12,
      [EnumMember]
      PostArea = 13,
      // Other spellings that callers use for the members above.
      PERSON_OVERVIEW = PersonOverview,
   }
}
