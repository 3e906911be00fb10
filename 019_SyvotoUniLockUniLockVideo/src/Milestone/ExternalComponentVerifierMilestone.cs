/*
 * Describes the external components the Milestone integration needs and where they are obtained.
 * The constructor marks the verifier as Milestone and builds the download address from the base
 * primary path plus the vendor, product and version folders. It then passes that address, the
 * common application data folder and the embedded resource name to InitRequiredFiles.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.UniLockBase;

namespace Syvoto.UniLock.UniLockVideo.Milestone
{
    public class ExternalComponentVerifierMilestone : ExternalComponentVerifierBase
    {
        private const string RESOURCE_XML_FILE_MILESTONE = "ExternalComponentsMilestone";
        private const string VENDOR_NAME_URI_FOLDER = "milestone/";
        private const string PRODUCT_NAME_URI_FOLDER = "";
        private const string VERSION_URI_FOLDER = "ver-3.6.0.1/";
        private const string FILE_SOURCE_PATH_MILESTONE = @"C:\job\garriro\External_Components\Milestone\32bit\";



        public ExternalComponentVerifierMilestone()
        {
            Manufacturer = ComponentManufacturer.Milestone;

            string uriBase = $"{PRIMARY_URI_PATH}{VENDOR_NAME_URI_FOLDER}{PRODUCT_NAME_URI_FOLDER}{VERSION_URI_FOLDER}";
            var targetFolder = Common.Types.UnilockFolders.GetFolder(FolderType.CommonApplicationData);

            InitRequiredFiles(uriBase, targetFolder, "Syvoto.UniLock.UniLockVideo.Resources." + RESOURCE_XML_FILE_MILESTONE);
        }
    }
}
