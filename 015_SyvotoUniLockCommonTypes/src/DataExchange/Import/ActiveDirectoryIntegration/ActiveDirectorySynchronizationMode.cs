using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration
{

   /// <summary>
   /// Serialized by name through EnumMember, so renaming a member breaks stored settings and
   /// clients, including the spelling of ManuelFiltering.
   /// </summary>
   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum ActiveDirectorySynchronizationMode
   {
      [EnumMember] FromDomainRoot = 1,
      [EnumMember] ByDataField = 2,
      [EnumMember] MembersOfAdGroup = 3,
      [EnumMember] ManuelFiltering = 4,
   }
}
