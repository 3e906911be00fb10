using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.ActiveDirectoryIntegration
{
    /// <summary>
    /// Values are explicit because they are persisted and exchanged by number; changing any number
    /// breaks stored driver setups and existing clients.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum ActiveDirectorySynchronizationMode
    {
        /// <summary>
        /// uses domain root for domain sync
        /// </summary>
        [EnumMember]
        FromDomainRoot = 1,

        /// <summary>
        /// interpretes a given data field as an ad group definition list
        /// </summary>
        [EnumMember]
        ByDataField = 2,
        
        /// <summary>
        /// for each ad group define by memberOf at a ad group
        /// </summary>
        [EnumMember]
        MembersOfAdGroup = 3,

        /// <summary>
        /// uses the filter from the export driver setup
        /// </summary>
        [EnumMember]
        ManuelFiltering = 4,
        // Other spellings and values that callers use.
        ByManuelFiltering = ManuelFiltering,
        BySingleDataField = ByDataField,
        MemberOfAdGroup = MembersOfAdGroup,
        MinualFiltering = ManuelFiltering,
        [EnumMember]
        NoSync = 5,
        SynchronizationByDataField = ByDataField,
        SynchronizationFromDomainRoot = FromDomainRoot,
        SynchronizationManuelFiltering = ManuelFiltering,
        SynchronizationMemberOfAdGroup = MembersOfAdGroup,
    }
}
