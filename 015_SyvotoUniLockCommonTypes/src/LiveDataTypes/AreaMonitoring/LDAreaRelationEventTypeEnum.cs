using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring
{
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum LDAreaRelationEventTypeEnum
   {
      /// <summary>
      /// Undefined is zero, so an unset event type reads as Undefined, never as Arrived.
      /// </summary>
      [EnumMember] Undefined = 0,
      [EnumMember] Arrived = 1,
      [EnumMember] Left = 2,
      [EnumMember] DASArmed = 3,
      [EnumMember] StayTimeExpired = 4,
   }
}
