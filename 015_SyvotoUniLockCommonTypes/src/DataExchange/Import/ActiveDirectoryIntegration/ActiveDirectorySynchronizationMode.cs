/*
 * Ways an Active Directory import selects which persons to synchronize, serialized under a data
 * contract. Values 1 to 4 are the selecting modes and NoSync is 5; the unmarked names share those
 * values.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration
{

   [DataContract( Namespace = "http://syvoto.dk/datacontracts/2010/02/03" )]
   public enum ActiveDirectorySynchronizationMode
   {
      [EnumMember] FromDomainRoot = 1,
      [EnumMember] ByDataField = 2,
      [EnumMember] MembersOfAdGroup = 3,
      [EnumMember] ManuelFiltering = 4,
      // Other spellings and values that callers use.
      ByManuelFiltering = ManuelFiltering,
      BySingleDataField = ByDataField,
      MemberOfAdGroup = MembersOfAdGroup,
      MinualFiltering = ManuelFiltering,
      /// <summary>
      /// NoSync is the only marked member declared after the aliases, and no alias points to it.
      /// </summary>
      [EnumMember]
      NoSync = 5,
      SynchronizationByDataField = ByDataField,
      SynchronizationFromDomainRoot = FromDomainRoot,
      SynchronizationManuelFiltering = ManuelFiltering,
      SynchronizationMemberOfAdGroup = MembersOfAdGroup,
   }
}
