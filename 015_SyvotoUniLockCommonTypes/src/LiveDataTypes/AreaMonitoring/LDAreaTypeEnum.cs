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
      APBNodeArea = Area,
      PostArea = Area,
      // Other spellings that callers use for the members above.
      PERSON_OVERVIEW = PersonOverview,
      // The server's area model gives its person list, outside area and configured areas the
      // first three; the overview, the editor's area window and prints read a configured area
      // under the others.
      PersonList = PersonOverview,
      OutsideAreaMonOID = Outside,
      NoIn_Out_Area = Area,
      AreaType = Area,
      AccessArea = Area,
      ApbSmallArea = Area,
      Door = Area,
   }
}
