/*
 * Wraps System.DirectoryServices for one data-exchange channel. The domain path and credentials
 * are set first; each later call then builds its own DirectoryEntry or DirectorySearcher from
 * them, so no bind is kept between calls. Paths below the domain go through GetExtendedLdapPath,
 * which puts a distinguished name or a GUID/SID binding after the domain's server. Every search
 * ends in the LoadSearchResults overload that takes a DirectoryEntry, which searches the subtree
 * below its root in pages. The other loaders turn its SearchResults into DirectoryEntry objects or
 * read single attributes through ActiveDirectoryExtensions. Nested membership puts the in-chain
 * matching rule into the filter, so one query also covers nested groups.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// The channel's connection to the directory: binds with the channel's credentials below the
    /// domain path and searches persons, groups and their (nested) memberships over LDAP.
    /// </summary>
    public class ActiveDirectoryWebserviceConnection : IActiveDirectoryWebserviceConnection
    {
        private const string LDAP_PREFIX = "LDAP://";
        /// <summary>LDAP_MATCHING_RULE_IN_CHAIN: membership through nested groups too.</summary>
        private const string IN_CHAIN = ":1.2.840.113556.1.4.1941:";
        /// <summary>
        /// With a page size set, the searcher fetches results in pages of this many, so a search
        /// still returns every object when there are more than one page holds.
        /// </summary>
        private const int PAGE_SIZE = 1000;

        private readonly IActivityLogHandler m_ActivityLogHandler;
        /// <summary>
        /// Empty until DomainPath is set; Connected reads its length.
        /// </summary>
        private string m_DomainPath = string.Empty;
        private string m_Username;
        private string m_Password;

        public ActiveDirectoryWebserviceConnection(IActivityLogHandler activityLogHandler)
        {
            m_ActivityLogHandler = activityLogHandler;
        }

        /// <summary>
        /// True when the channel has a domain to bind to; each call binds with the channel's
        /// credentials and reports its own failure.
        /// </summary>
        public bool Connected => DomainPath.Length > 0;

        /// <summary>
        /// The domain as an LDAP path ("example.local" becomes "LDAP://example.local").
        /// </summary>
        public string DomainPath
        {
            get { return m_DomainPath; }
            set
            {
                string path = value?.Trim() ?? string.Empty;
                m_DomainPath = path.Length == 0 || path.StartsWith(LDAP_PREFIX, StringComparison.OrdinalIgnoreCase) ? path : LDAP_PREFIX + path;
            }
        }

        /// <summary>
        /// The LDAP path of an object below the domain's server: a distinguished name is put after
        /// the server part of the domain path; an LDAP path is used as it is.
        /// </summary>
        public string GetExtendedLdapPath(string subPath)
        {
            // A null or empty sub path gives the domain path itself, which is how an empty search
            // path elsewhere means the whole domain.
            if (string.IsNullOrEmpty(subPath))
                return DomainPath;
            if (subPath.StartsWith(LDAP_PREFIX, StringComparison.OrdinalIgnoreCase))
                return subPath;

            string server = DomainPath.Length > LDAP_PREFIX.Length ? DomainPath.Substring(LDAP_PREFIX.Length) : string.Empty;
            int slash = server.IndexOf('/');
            if (slash >= 0)
                server = server.Substring(0, slash);
            return server.Length == 0 ? LDAP_PREFIX + subPath : LDAP_PREFIX + server + "/" + subPath;
        }

        public void SetUserCredentials(string username, string password)
        {
            // Kept for every entry created later; a null or empty user name makes CreateEntry use
            // no explicit credentials.
            m_Username = username;
            m_Password = password;
        }

        public DirectoryEntry GetDomainRoot()
        {
            // The entry belongs to the caller, who must dispose it; ValidateConnection,
            // GetOperatorCreator and LoadPropertyNames do so with using.
            var root = CreateEntry(DomainPath);
            // Reading the native object binds, so a wrong path or credentials fail here.
            object nativeObject = root.NativeObject;
            return root;
        }

        public DirectoryEntry GetExtendedDomainRoot(string extendedPath)
        {
            // Creates the entry without binding; a wrong path shows up only at the first search
            // that uses it.
            return CreateEntry(GetExtendedLdapPath(extendedPath));
        }

        /// <summary>
        /// The creator id of persons imported from this domain (from the domain's GUID); 0 when
        /// the domain cannot be reached.
        /// </summary>
        public long GetOperatorCreator()
        {
            try
            {
                using (var root = GetDomainRoot())
                {
                    // Combines a fixed text with the GUID of the bound domain object; a failed
                    // bind or read goes to the catch and gives 0.
                    return new HashCode("ACTIVEDIRECTORY", root.Guid).Value;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("ActiveDirectoryWebserviceConnection::GetOperatorCreator  {0}", e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Creator ids this domain's persons were imported under before; none are kept.
        /// </summary>
        public long[] GetLegacyOperatorCreatorIds()
        {
            return new long[0];
        }

        public DirectoryEntry LoadDirectoryEntry(IdType idType, string objectGuid)
        {
            string binding = idType.HasFlag(IdType.GUID) ? $"<GUID={objectGuid}>" : $"<SID={objectGuid}>";
            return CreateEntry(GetExtendedLdapPath(binding));
        }

        public void LoadDirectoryEntries(ref List<DirectoryEntry> entries, string searchPath, string filter, IEnumerable<string> propertiesToLoad)
        {
            using (var searchRoot = GetExtendedDomainRoot(searchPath))
            {
                LoadDirectoryEntries(ref entries, searchRoot, filter, propertiesToLoad);
            }
        }

        public void LoadDirectoryEntries(ref List<DirectoryEntry> entries, DirectoryEntry searchRoot, string filter, IEnumerable<string> propertiesToLoad)
        {
            // Entries are appended to the caller's list, which is created if null, so several
            // searches can collect into one list. Each SearchResult yields its own DirectoryEntry,
            // which the caller then owns.
            var results = new List<SearchResult>();
            LoadSearchResults(ref results, searchRoot, filter, propertiesToLoad);
            (entries ?? (entries = new List<DirectoryEntry>())).AddRange(results.Select(r => r.GetDirectoryEntry()));
        }

        public List<DirectoryEntry> LoadDirectoryEntries(string filter, IEnumerable<string> propertiesToLoad)
        {
            var entries = new List<DirectoryEntry>();
            LoadDirectoryEntries(ref entries, string.Empty, filter, propertiesToLoad);
            return entries;
        }

        public int GetDirectoryEntryCount(string searchPath, string filter)
        {
            var results = new List<SearchResult>();
            // Only distinguishedName is loaded, since the count is all that is returned.
            LoadSearchResults(ref results, searchPath, filter, new[] { "distinguishedName" });
            return results.Count;
        }

        public List<string> LoadOrganizationalUnits()
        {
            // Sorted with the default string comparer on the distinguished name.
            return LoadSearchResults("(objectCategory=organizationalUnit)", new[] { "distinguishedName" })
                .Select(r => r.GetPropertyValue("distinguishedName"))
                .OrderBy(dn => dn)
                .ToList();
        }

        /// <summary>
        /// The attribute names a user object can have, from the schema of the user class.
        /// </summary>
        public List<string> LoadPropertyNames()
        {
            // The user class is looked up in the schema of the bound domain root. A failure here
            // throws, and LoadObjects then reports a failed list.
            using (var root = GetDomainRoot())
            using (var schema = root.SchemaEntry)
            using (var userClass = schema.Children.Find("user", "classSchema"))
            {
                var names = new List<string>();
                // Names repeated across the four lists are removed by Distinct, so each name
                // appears once in the sorted result.
                foreach (string attribute in new[] { "mayContain", "mustContain", "systemMayContain", "systemMustContain" })
                {
                    names.AddRange(userClass.Properties[attribute].Cast<object>().Select(Convert.ToString));
                }
                return names.Distinct().OrderBy(n => n).ToList();
            }
        }

        public List<ExchangeExternalResourceId> LoadGroups()
        {
            // The GUID comes out as Guid text through the extension methods, so it matches the
            // keys that LoadGroupGuidAndDistinguishedNames builds.
            return LoadSearchResults("(objectCategory=group)", new[] { "objectGUID", "name" })
                .Select(r => new ExchangeExternalResourceId(r.GetPropertyValue("objectGUID"), r.GetPropertyValue("name")))
                .OrderBy(g => g.Name)
                .ToList();
        }

        public Dictionary<string, string> LoadGroupGuidAndDistinguishedNames()
        {
            var groups = new Dictionary<string, string>();
            foreach (SearchResult group in LoadSearchResults("(objectCategory=group)", new[] { "objectGUID", "distinguishedName" }))
            {
                // Assigned through the indexer, so a repeated GUID keeps the last distinguished
                // name instead of throwing.
                groups[group.GetPropertyValue("objectGUID")] = group.GetPropertyValue("distinguishedName");
            }
            return groups;
        }

        public List<DirectoryEntry> LoadNestedMembers(string groupDistinguishedName)
        {
            return LoadNestedMembers(new[] { groupDistinguishedName });
        }

        public List<DirectoryEntry> LoadNestedMembers(IEnumerable<string> groupDistinguishedNames)
        {
            var members = new List<DirectoryEntry>();
            // Members of several groups are appended to one list, so a person in two of the groups
            // appears twice.
            foreach (string groupDistinguishedName in groupDistinguishedNames)
            {
                LoadDirectoryEntries(ref members, string.Empty, MemberOfFilter(groupDistinguishedName), new[] { "distinguishedName" });
            }
            return members;
        }

        public List<DirectoryEntry> LoadNestedMemberOf(string personDistinguishedName)
        {
            var groups = new List<DirectoryEntry>();
            // The distinguished name is escaped before it goes into the filter, so a name holding
            // parentheses, such as "CN=Desk (2)", is matched literally.
            LoadDirectoryEntries(ref groups, string.Empty, $"(&(objectCategory=group)(member{IN_CHAIN}={EscapeFilterValue(personDistinguishedName)}))", new[] { "distinguishedName" });
            return groups;
        }

        public void LoadSearchResults(ref List<SearchResult> entries, DirectoryEntry searchRoot, string filter, IEnumerable<string> propertiesToLoad, bool tombstone = false)
        {
            // A null list is replaced, and the new list reaches the caller through ref.
            if (entries == null)
                entries = new List<SearchResult>();

            using (var searcher = new DirectorySearcher(searchRoot, filter))
            {
                searcher.PageSize = PAGE_SIZE;
                searcher.SearchScope = SearchScope.Subtree;
                // Deleted objects are only returned when asked for.
                searcher.Tombstone = tombstone;
                // A null or empty list leaves PropertiesToLoad empty, and the searcher then
                // returns all attributes.
                foreach (string property in propertiesToLoad ?? Enumerable.Empty<string>())
                {
                    searcher.PropertiesToLoad.Add(property);
                }
                // The collection is disposed once its results are copied into the list, which the
                // callers then read.
                using (SearchResultCollection results = searcher.FindAll())
                {
                    entries.AddRange(results.Cast<SearchResult>());
                }
            }
        }

        public List<SearchResult> LoadSearchResults(string filter, IEnumerable<string> propertiesToLoad, bool tombstone = false)
        {
            var entries = new List<SearchResult>();
            LoadSearchResults(ref entries, filter, propertiesToLoad, tombstone);
            return entries;
        }

        public void LoadSearchResults(ref List<SearchResult> entries, string searchPath, string filter, IEnumerable<string> propertiesToLoad, bool tombstone = false)
        {
            // The search root exists only for this one search and is disposed when it ends; the
            // results stay in the list.
            using (var searchRoot = GetExtendedDomainRoot(searchPath))
            {
                LoadSearchResults(ref entries, searchRoot, filter, propertiesToLoad, tombstone);
            }
        }

        public void LoadSearchResults(ref List<SearchResult> entries, string filter, IEnumerable<string> propertiesToLoad, bool tombstone = false)
        {
            LoadSearchResults(ref entries, string.Empty, filter, propertiesToLoad, tombstone);
        }

        public List<SearchResult> LoadNestedMembersSearchResults(string groupDistinguishedName, IEnumerable<string> properties = null)
        {
            // Without a property list, only distinguishedName and objectGUID are loaded.
            return LoadSearchResults(MemberOfFilter(groupDistinguishedName), properties ?? new[] { "distinguishedName", "objectGUID" });
        }

        /// <summary>
        /// For each person (by the id property) the GUIDs of the listed groups it is a member of,
        /// directly or through nested groups.
        /// </summary>
        public Dictionary<string, List<string>> GetAdUserMembershipDictionary(IEnumerable<string> groupGuidList, Dictionary<string, string> guidAndDistinguishedNames, string idPropertyName = "distinguishedName")
        {
            // Member ids are compared without case, so one person whose id comes back in different
            // case gathers all its groups under a single key.
            var memberships = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var group in GetAdGroupMembersDictionary(groupGuidList, guidAndDistinguishedNames, idPropertyName))
            {
                foreach (string member in group.Value)
                {
                    // Example: group G1 has members A and B, and G2 has member A; the result maps
                    // A to G1 and G2, and B to G1 only.
                    if (!memberships.TryGetValue(member, out List<string> groups))
                        memberships[member] = groups = new List<string>();
                    groups.Add(group.Key);
                }
            }
            return memberships;
        }

        /// <summary>
        /// For each listed group (by GUID) the id property of its members, nested members
        /// included; a GUID with no known group gives no entry.
        /// </summary>
        public Dictionary<string, List<string>> GetAdGroupMembersDictionary(IEnumerable<string> groupGuidList, Dictionary<string, string> guidAndDistinguishedNames, string idPropertyName = "objectGUID")
        {
            var members = new Dictionary<string, List<string>>();
            // A GUID listed twice is searched once.
            foreach (string groupGuid in groupGuidList.Distinct())
            {
                if (!guidAndDistinguishedNames.TryGetValue(groupGuid, out string distinguishedName))
                    continue;
                // Members without the id property are dropped, since a missing attribute gives an
                // empty string; the default objectGUID comes out as Guid text.
                members[groupGuid] = LoadNestedMembersSearchResults(distinguishedName, new[] { idPropertyName })
                    .Select(r => r.GetPropertyValue(idPropertyName))
                    .Where(id => !string.IsNullOrEmpty(id))
                    .ToList();
            }
            return members;
        }

        private DirectoryEntry CreateEntry(string path)
        {
            // Secure authentication is used only with an explicit user; without one, the entry
            // binds with the security context of the running process.
            return string.IsNullOrEmpty(m_Username)
                ? new DirectoryEntry(path)
                : new DirectoryEntry(path, m_Username, m_Password, AuthenticationTypes.Secure);
        }

        private static string MemberOfFilter(string groupDistinguishedName)
        {
            return $"(memberOf{IN_CHAIN}={EscapeFilterValue(groupDistinguishedName)})";
        }

        /// <summary>
        /// Escapes the characters an LDAP filter value may not hold (RFC 4515).
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Backslash is replaced first; if it came later, it would also escape the backslashes
            // the other replacements insert. Example: CN=A\, B (x) becomes CN=A\5c, B \28x\29.
            return (value ?? string.Empty).Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
    }
}
