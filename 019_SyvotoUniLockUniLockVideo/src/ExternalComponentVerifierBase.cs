using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.XML;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.UniLockBase
{
    /// <summary>
    /// Checks the files of a manufacturer's external components, listed in an XML resource of the
    /// verifier's assembly, against the files in the target folder.
    /// </summary>
    public abstract class ExternalComponentVerifierBase : IExternalComponentVerifier
    {
        /// <summary>
        /// The web site the components are fetched from; each manufacturer adds its folders.
        /// </summary>
        protected static readonly string PRIMARY_URI_PATH = UnilockFolders.GetFilename(UnilockFileType.SyvotoUri);

        public ComponentManufacturer Manufacturer { get; protected set; }

        public string ManufacturerName
        {
            get { return Manufacturer.ToString(); }
        }

        public string UriPath { get; private set; }

        public string TargetPath { get; private set; }

        public List<UFileVersionInfo> RequiredFiles { get; private set; } = new List<UFileVersionInfo>();

        protected void InitRequiredFiles(string uriPath, string targetPath, string resourceName)
        {
            UriPath = uriPath;
            TargetPath = targetPath;
            RequiredFiles = new ReadExternalComponentsXMLFile().InitRequiredFiles(GetType().Assembly, resourceName).Values.ToList();
        }

        /// <summary>
        /// True when the named required file is in the target folder with the listed version and
        /// content; false for a name that is not required.
        /// </summary>
        public bool VerifyRequiredFile(string name)
        {
            var required = RequiredFiles.Find(n => n.Name == name);
            var path = Path.Combine(TargetPath, name);
            if (required == null || !File.Exists(path))
            {
                return false;
            }

            var present = new UFileVersionInfo(path);
            return present.ProductVersion == required.ProductVersion && present.Equals(required);
        }

        public bool VerifyRequiredFiles()
        {
            return RequiredFiles.All(n => VerifyRequiredFile(n.Name));
        }
    }
}
