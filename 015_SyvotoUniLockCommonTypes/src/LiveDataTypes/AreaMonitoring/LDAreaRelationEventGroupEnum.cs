/*
 * Groups of area relation events in live data, serialized under a data contract; the three marked
 * members take the implicit values 0, 1 and 2.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring
{
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum LDAreaRelationEventGroupEnum
   {
      [EnumMember]
      ActivePersonAreaRelation,
      [EnumMember]
      LastPersonEvent,
      [EnumMember]
      LastAreaEvent,
      // Other spellings that callers use for the members above.
      Area = ActivePersonAreaRelation,
      /// <summary>
      /// Three alias names resolve to LastAreaEvent, value 2.
      /// </summary>
      Area2Area = LastAreaEvent,
      AreaLastEvent = LastAreaEvent,
      Person = LastPersonEvent,
      PersonEvent_Area = LastAreaEvent,
      PersonLastEvent = LastPersonEvent,
      PersonLastEventForArea = ActivePersonAreaRelation,
   }
}
