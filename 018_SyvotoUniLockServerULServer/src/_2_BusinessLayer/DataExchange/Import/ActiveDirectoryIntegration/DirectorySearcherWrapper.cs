using System.DirectoryServices;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// A directory search set up in one call: search root, LDAP filter, the properties to load and
    /// the scope; each find runs a new searcher, which is disposed at once.
    /// </summary>
    public class DirectorySearcherWrapper
    {
        private readonly DirectoryEntry m_SearchRoot;
        private readonly string m_Filter;
        private readonly string[] m_PropertiesToLoad;
        private readonly SearchScope m_SearchScope;

        public DirectorySearcherWrapper(DirectoryEntry searchRoot, string filter, string[] propertiesToLoad, SearchScope searchScope)
        {
            m_SearchRoot = searchRoot;
            m_Filter = filter;
            m_PropertiesToLoad = propertiesToLoad ?? new string[0];
            m_SearchScope = searchScope;
        }

        /// <summary>
        /// The first entry that matches the filter, or null when none does.
        /// </summary>
        public SearchResult FindOne()
        {
            using (var searcher = new DirectorySearcher(m_SearchRoot, m_Filter, m_PropertiesToLoad, m_SearchScope))
            {
                return searcher.FindOne();
            }
        }
    }
}
