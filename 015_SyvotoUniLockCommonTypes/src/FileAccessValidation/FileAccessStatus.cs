using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.FileAccessValidation
{
   /// <summary>
   /// Only Unknown is numbered explicitly; Allowed and Denied take 1 and 2 from their order, so
   /// inserting a member shifts them.
   /// </summary>
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum FileAccessStatus
   {
      [EnumMember] Unknown = 0,
      [EnumMember] Allowed,
      [EnumMember] Denied,
      // Other spellings that callers use for the members above: the folder access validator
      // reports Ok or Error, the folder accessibility control reads Allowed or Denied.
      Ok = Allowed,
      Error = Denied,
   }
}
