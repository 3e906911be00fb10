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
      MoveArea = Left,
      // Other spellings that callers use for the members above: the server's area monitoring
      // sets these, the Web API maps Enter/Exit/ExitDasArmed/ExitStayExpired and the editor's
      // area overview shows the members.
      Enter = Arrived,
      PersonInputAddToArea = Arrived,
      DoorEntryEvent = Arrived,
      Leave = Left,
      Exit = Left,
      PersonInputRemoveFromArea = Left,
      DoorExitEvent = Left,
      Remove = DASArmed,
      ExitDasArmed = DASArmed,
      StayExpired = StayTimeExpired,
      ExitStayExpired = StayTimeExpired,
   }
}
