/*
 * Maps each dependency to a download link for either a 32-bit or a 64-bit target. The constructor
 * fills one table per architecture. GetDownloadUrl chooses the table from InstallSettings, using
 * the platform target for native dependencies and the CLR target otherwise, and then finds the
 * entry by dependency ID. Each table holds entries only for the native client, CLR types and
 * management objects, so a lookup for XmlCoreServices finds nothing and reports false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace UniLock.Deps.Http
{
    /// <summary>
    /// Contains a catalogue of download links for Sql Dependencies
    /// </summary>
    /// <remarks>
    /// SqlServer 2008 "Native Client" 32-bit and 64-bit download links
    /// <link>http://www.microsoft.com/downloads/details.aspx?FamilyID=b2e30b87-f75f-4ea2-af56-ad4d4568c935&DisplayLang=en</link>
    /// 
    /// Sql 2008 "Shared Management Objects" 32-bit and 64-bit download links
    /// <link>http://www.microsoft.com/downloads/details.aspx?FamilyID=dc1796c3-79c8-43d5-87c6-f6f826b23b5c&displaylang=en</link>
    ///
    /// Sql 2008 "Sql Server System CLR Types" 32-bit and 64-bit download links
    /// <link>http://www.microsoft.com/downloads/details.aspx?familyid=8A630C2F-0E4F-41F0-AD89-4401C2604EE0&displaylang=en</link>
    /// </remarks>
    public class InstallLinks
    {
        #region Constants

        public const String SQL_NATIVECLIENT_2008_32 = "https://go.microsoft.com/fwlink/?LinkId=123717&clcid=0x409";
        public const String SQL_NATIVECLIENT_2008_64 = "https://go.microsoft.com/fwlink/?LinkId=123718&clcid=0x409";

        public const String SQL_CLRTYPES_2008_32 = "https://go.microsoft.com/fwlink/?LinkId=123721&clcid=0x409";
        public const String SQL_CLRTYPES_2008_64 = "https://go.microsoft.com/fwlink/?LinkId=123722&clcid=0x409";

        public const String SQL_MNGTOBJECTS_2008_32 = "https://go.microsoft.com/fwlink/?LinkId=123708&clcid=0x409";
        public const String SQL_MNGTOBJECTS_2008_64 = "https://go.microsoft.com/fwlink/?LinkId=123709&clcid=0x409";

        public const String SQL_XMLCORE6_32 = "NO LINK PROVIDED";
        public const String SQL_XMLCORE6_64 = "NO LINK PROVIDED";

        #endregion

        #region Fields
        /// <summary>
        /// The outer key is the architecture. The inner tables are searched by ID rather than by
        /// DependencyType key equality, so the native flag stored in a key does not affect lookup.
        /// </summary>
        private Dictionary<OSBit, Dictionary<DependencyType, String>> m_downloadUrls;
        #endregion

        #region Construction

        public InstallLinks()
        {
            m_downloadUrls = new Dictionary<OSBit, Dictionary<DependencyType, String>>();

            Dictionary<DependencyType, String> downloadUrls32 = new Dictionary<DependencyType, String>();
            Dictionary<DependencyType, String> downloadUrls64 = new Dictionary<DependencyType, String>();

            m_downloadUrls.Add(OSBit._32, downloadUrls32);
            m_downloadUrls.Add(OSBit._x64, downloadUrls64);

            downloadUrls32.Add(
                new DependencyType(DependencyID.SqlNativeClient, true),
                SQL_NATIVECLIENT_2008_32);

            downloadUrls32.Add(
                new DependencyType(DependencyID.CommonLanguageTypes, false),
                SQL_CLRTYPES_2008_32);

            downloadUrls32.Add(
                new DependencyType(DependencyID.SqlManagementObjects, false),
                SQL_MNGTOBJECTS_2008_32);

            downloadUrls64.Add(
                new DependencyType(DependencyID.SqlNativeClient, true),
                SQL_NATIVECLIENT_2008_64);

            downloadUrls64.Add(
                new DependencyType(DependencyID.CommonLanguageTypes, false),
                SQL_CLRTYPES_2008_64);

            downloadUrls64.Add(
                new DependencyType(DependencyID.SqlManagementObjects, false),
                SQL_MNGTOBJECTS_2008_64);
        }

        public Boolean GetDownloadUrl(DependencyType InstallType, out String LinkFound)
        {
            // For example, the native client (native flag true) uses PlatformTarget, while CLR
            // types (flag false) use ClrTarget. Any OSBit value other than _32 or _x64 makes the
            // indexer below throw KeyNotFoundException.
            OSBit architecture = (InstallType.IsNativeDependency
                ? InstallSettings.PlatformTarget : InstallSettings.ClrTarget);

            Dictionary<DependencyType, String> dependencies = m_downloadUrls[architecture];
            LinkFound = null;
            // SingleOrDefault throws if two entries share an ID, so each table must hold one entry
            // per ID. With no match it returns a default pair whose Value is null, which leaves
            // LinkFound null and makes the method return false.
            KeyValuePair<DependencyType, String>? pair = dependencies.SingleOrDefault(n => n.Key.ID == InstallType.ID);
            if (pair.HasValue)
                LinkFound = pair.Value.Value;

            // True means a non-empty link was found. LinkFound is set to null beforehand, so a
            // failed lookup always hands back null.
            return (!String.IsNullOrEmpty(LinkFound));
        }
        #endregion
    }
}
