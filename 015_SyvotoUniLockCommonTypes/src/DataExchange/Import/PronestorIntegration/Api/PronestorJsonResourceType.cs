using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
   /// <summary>
   /// The numbers are not contiguous (2 and 3 are unused) and must match the values the API sends.
   /// </summary>
   public enum PronestorJsonResourceType
   {
      [EnumMember] Catering = 0,
      [EnumMember] Rooms = 1,
      [EnumMember] Other = 4,
      [EnumMember] Services = 5,
      // Other spellings and values that callers use.
      Room = Rooms,
   }
}
