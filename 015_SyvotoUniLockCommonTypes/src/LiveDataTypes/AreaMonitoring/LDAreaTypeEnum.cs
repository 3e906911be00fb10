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
      [EnumMember] Area = 3
   }
}
