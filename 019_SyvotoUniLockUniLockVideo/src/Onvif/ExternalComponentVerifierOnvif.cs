using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.UniLockBase;

namespace Syvoto.UniLock.UniLockVideo.Onvif
{
    /// <summary>
    /// Lists the ONVIF player's components that must be present, read from an embedded resource
    /// and fetched into the player's folder.
    /// </summary>
    public class ExternalComponentVerifierOnvif : ExternalComponentVerifierBase
    {
        private const string RESOURCE_XML_FILE_ONVIF = "ExternalComponentsOnvif";
        private const string VENDOR_NAME_URI_FOLDER = "onvif/";

        public ExternalComponentVerifierOnvif()
        {
            Manufacturer = ComponentManufacturer.Onvif;

            string uriBase = $"{PRIMARY_URI_PATH}{VENDOR_NAME_URI_FOLDER}";
            var targetFolder = UnilockFolders.GetFolder(FolderType.OnvifPlayerFolder);

            InitRequiredFiles(uriBase, targetFolder, "Syvoto.UniLock.UniLockVideo.Resources." + RESOURCE_XML_FILE_ONVIF);
        }
    }
}
