using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace UniLock.Deps.Embedded
{
    /// <summary>
    /// Provides the names of embedded resource and their image data
    /// </summary>
    /// <remarks>
    /// Adding new installer images:
    /// - Update the image schema list inside the of this class in the constructor!
    /// - The new embedded installer image must end with _{0}.msi !
    /// </remarks>
    public sealed class InstallImage
    {
        #region Constants
        /// <summary>
        /// Every image name is this prefix, the installer name and the postfix. The {0} is filled
        /// with "32" or "64" at lookup.
        /// </summary>
        public const String EMBEDDED_PREFIX = "UniLock.Common.Installers._bin.";
        public const String EMBEDDED_POSTFIX_INSTALLER = "_{0}.msi";
        #endregion

        #region Fields
        private Dictionary<DependencyType, String> m_installImages;
        #endregion

        public InstallImage()
        {
            m_installImages = new Dictionary<DependencyType, String>();
            // The boolean in each key is not used by GetInstallImageName, but each ID must appear
            // only once or SingleOrDefault throws.
            m_installImages.Add(new DependencyType(DependencyID.SqlNativeClient, true),
                GetEmbeddedName("sqlncli"));

            m_installImages.Add(new DependencyType(DependencyID.XmlCoreServices, true),
                GetEmbeddedName("msxml6"));

            m_installImages.Add(new DependencyType(DependencyID.SqlManagementObjects, false),
                GetEmbeddedName("SMO08"));

            m_installImages.Add(new DependencyType(DependencyID.CommonLanguageTypes, false),
                GetEmbeddedName("SQLSysClrTypes"));
        }

        /// <summary>
        /// Returns the corresponding embedded installer image name given dependency to embed
        /// </summary>
        /// <param name="ImageType">The image type we're asking for</param>
        /// <returns>The name of the embedded resource (including it's path)</returns>
        public String GetInstallImageName(DependencyType ImageType)
        {
            // Matches on ID only, so a DependencyType with a different IsNativeDependency still
            // finds its image.
            KeyValuePair<DependencyType, String>? pair = m_installImages.SingleOrDefault(n => n.Key.ID == ImageType.ID);
            if (!pair.HasValue)
                throw new NotSupportedException(String.Format("The installer type {0} is not supported!", ImageType.ToString()));     
            
            // Any PlatformTarget other than OSBit._32 selects "64", e.g.
            // "UniLock.Common.Installers._bin.msxml6_64.msi". ClrTarget is never consulted here.
            return String.Format(pair.Value.Value, (InstallSettings.PlatformTarget == OSBit._32 ? "32" : "64"));
        }

        private String GetEmbeddedName(String InstallerName)
        {
            StringBuilder name = new StringBuilder();
            name.Append(EMBEDDED_PREFIX);
            name.Append(InstallerName);
            name.Append(EMBEDDED_POSTFIX_INSTALLER);
            return name.ToString();
        }
    }
}
