using UniLock.Deps.Embedded;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace UniLock.Deps.Embedded
{
    /// <summary>
    /// Contains a list of embedded installers
    /// </summary>
    public static class EmbeddedInstallFactory
    {
        #region Properties
        /// <summary>
        /// Gets the installer for the native client embedded resource
        /// </summary>
        public static EmbeddedDependency NativeClient
        {
            // The second argument does not affect which image is picked, because InstallImage
            // matches on ID only.
            get { return PrepareInstaller(new DependencyType( DependencyID.SqlNativeClient, false)); }
        }

        /// <summary>
        /// Gets the installer for the ClrTypes embedded resource
        /// </summary>
        public static EmbeddedDependency ClrTypes
        {
            get { return PrepareInstaller(new DependencyType(DependencyID.CommonLanguageTypes, false)); }
        }

        /// <summary>
        /// Gets the installer for the SMO3.0 object embedded resource
        /// </summary>
        public static EmbeddedDependency SmoObjects
        {
            get { return PrepareInstaller(new DependencyType(DependencyID.SqlManagementObjects, false)); }
        }

        /// <summary>
        /// Gets the installer for the MSXML6 embedded resource
        /// </summary>
        public static EmbeddedDependency XmlCoreServices
        {
            // Each getter builds a new InstallImage and a new, unextracted dependency. Exists
            // stays false until CreateInstallerFile is called.
            get { return PrepareInstaller(new DependencyType(DependencyID.XmlCoreServices, true)); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Throws if imageType has no registered image name.
        /// </summary>
        private static EmbeddedDependency PrepareInstaller(DependencyType imageType)
        {
            InstallImage schema = new InstallImage();
            return new EmbeddedDependency( new EmbeddedFile( schema.GetInstallImageName(imageType)), imageType);
        }
        #endregion
    }
}
