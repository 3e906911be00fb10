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
      // Values that callers use and the list above lacks.
      [EnumMember]
      DoorEntryEvent = 5,
      [EnumMember]
      DoorExitEvent = 6,
      [EnumMember]
      Enter = 7,
      [EnumMember]
      Exit = 8,
      [EnumMember]
      ExitDasArmed = 9,
      [EnumMember]
      ExitStayExpired = 10,
      [EnumMember]
      Leave = 11,
      [EnumMember]
      MoveArea = 12,
      [EnumMember]
      PersonInputAddToArea = 13,
      [EnumMember]
      PersonInputRemoveFromArea = 14,
      [EnumMember]
      Remove = 15,
      [EnumMember]
      StayExpired = 16,
   }
}
