using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring
{
   /// <summary>
   /// No explicit values are given, so members are numbered by order and new ones must be appended.
   /// </summary>
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum LDAreaRelationEventGroupEnum
   {
      [EnumMember]
      ActivePersonAreaRelation,
      [EnumMember]
      LastPersonEvent,
      [EnumMember]
      LastAreaEvent,
      // Values that callers use and the list above lacks.
      [EnumMember]
      Area = 3,
      [EnumMember]
      Area2Area = 4,
      [EnumMember]
      AreaLastEvent = 5,
      [EnumMember]
      Person = 6,
      [EnumMember]
      PersonEvent_Area = 7,
      [EnumMember]
      PersonLastEvent = 8,
      [EnumMember]
      PersonLastEventForArea = 9,
   }
}
