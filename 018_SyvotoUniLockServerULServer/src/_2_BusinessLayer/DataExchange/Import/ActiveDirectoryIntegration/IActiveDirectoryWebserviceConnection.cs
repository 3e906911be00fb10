/*
 * Wraps Active Directory access through System.DirectoryServices. It covers the domain path and
 * credentials, LDAP path building, and loading entries and search results by filter. It also
 * resolves nested group membership and builds lookup dictionaries from group GUIDs and
 * distinguished names. Many loaders come as overloads: one fills a caller-supplied list passed by
 * ref and another returns a new list.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{

    public interface IActiveDirectoryWebserviceConnection
    {
        bool Connected { get; }

        string DomainPath { get; set; }

        string GetExtendedLdapPath(string subPath);

        void SetUserCredentials(string username, string password);

        DirectoryEntry GetDomainRoot();
        DirectoryEntry GetExtendedDomainRoot(string extendedPath);

        long GetOperatorCreator();
        long[] GetLegacyOperatorCreatorIds();

        /// <summary>
        /// idType says whether objectGuid is read as a GUID or a SID; IdType is a flags enum.
        /// </summary>
        DirectoryEntry LoadDirectoryEntry(IdType idType, string objectGuid);

        void LoadDirectoryEntries(ref List<DirectoryEntry> entries, string searchPath, string filter,
            IEnumerable<string> propertiesToLoad);

        void LoadDirectoryEntries(ref List<DirectoryEntry> entries, DirectoryEntry searchRoot, string filter,
            IEnumerable<string> propertiesToLoad);

        int GetDirectoryEntryCount(string searchPath, string filter);

        List<string> LoadOrganizationalUnits();

        List<string> LoadPropertyNames();

        List<ExchangeExternalResourceId> LoadGroups();

        Dictionary<string, string> LoadGroupGuidAndDistinguishedNames();

        List<DirectoryEntry> LoadDirectoryEntries(string filter, IEnumerable<string> propertiesToLoad);

        /// <summary>
        /// LoadNestedMembers accepts one group distinguished name or many. LoadNestedMemberOf works
        /// the other way, starting from a person's distinguished name.
        /// </summary>
        List<DirectoryEntry> LoadNestedMembers(string groupDistinguishedName);

        List<DirectoryEntry> LoadNestedMembers(IEnumerable<string> groupDistinguishedNames);

        List<DirectoryEntry> LoadNestedMemberOf(string personDistinguishedName);

        /// <summary>
        /// The LoadSearchResults overloads differ in search root: a DirectoryEntry, a search path
        /// string, or none. tombstone defaults to false in each of them.
        /// </summary>
        void LoadSearchResults(ref List<SearchResult> entries, DirectoryEntry searchRoot, string filter,
            IEnumerable<string> propertiesToLoad, bool tombstone = false);

        List<SearchResult> LoadSearchResults(string filter, IEnumerable<string> propertiesToLoad, bool tombstone = false);
        void LoadSearchResults(ref List<SearchResult> entries, string searchPath, string filter, IEnumerable<string> propertiesToLoad,
            bool tombstone = false);

        List<SearchResult> LoadNestedMembersSearchResults(string groupDistinguishedName, IEnumerable<string> properties = null);

        /// <summary>
        /// Both dictionary builders take group GUIDs plus a map of the same shape
        /// LoadGroupGuidAndDistinguishedNames returns. The default idPropertyName differs:
        /// distinguishedName here, objectGUID for group members.
        /// </summary>
        Dictionary<string, List<string>> GetAdUserMembershipDictionary(IEnumerable<string> groupGuidList, Dictionary<string, string> guidAndDistinguishedNames, string idPropertyName = "distinguishedName");

        Dictionary<string, List<string>> GetAdGroupMembersDictionary(IEnumerable<string> groupGuidList, Dictionary<string, string> guidAndDistinguishedNames,
            string idPropertyName = "objectGUID");
        void LoadSearchResults(ref List<SearchResult> entries, string filter, IEnumerable<string> propertiesToLoad,
            bool tombstone = false);
    }
}
