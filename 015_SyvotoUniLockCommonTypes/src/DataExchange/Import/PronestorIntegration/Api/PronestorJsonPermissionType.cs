/*
 * Permission levels in the JSON API, numbered from NoPermission at 0 to Administrator at 5.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
   public enum PronestorJsonPermissionType
   {
      [EnumMember] NoPermission = 0,
      [EnumMember] View = 1,
      [EnumMember] BookAuth = 2,
      [EnumMember] Book = 3,
      [EnumMember] Alter = 4,
      [EnumMember] Administrator = 5
   }
}
