/*
 * Locality handler for CV12 devices, built on the shared open, verify and transmit logic. Polling
 * results that carry this locality's OID update its USB device info, uptime, ID switch, jumpers
 * and data counters. On the first connection it reads a firmware hex file and compares its project
 * and revision with the device. If the revisions differ, it uploads the file and raises
 * LogGenerated with the boot loader's log entry.
 */
using System;
using System.IO;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.CV12;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.FilesAndFolders;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public class LocalityCommunicationHandlerCV12 : LocalityCommunicationHandlerBase, ILocalityCommunicationHandler, ILocalityFirmwareCommunicationHandler
    {
        /// <summary>
        /// Describes how product details are read from the firmware file. It is rebuilt on each
        /// InstallFirmwareOnInitialConnection before the boot loader is created.
        /// </summary>
        private EmbeddedProductInfoBase m_FileProductInfo;

        public LocalityCommunicationHandlerCV12(IPollerDriverFactory factory, ILocalityLiveData liveData)
            : base(factory, liveData)
        {
        }

        public event Action<dbLogEntry> LogGenerated;

        public override void OnPollingResult(Types.DataContracts.EventObjects.IPollerEventDataContainer pollingResult)
        {
            base.OnPollingResult(pollingResult);
            // Results for other OIDs are ignored, as are results that carry no OID.
            if (pollingResult is IPollerObjectEventData && OID == ((IPollerObjectEventData)pollingResult).OID)
            {
                var locality = this.Locality as ILDLocalityCV12;
                // Only CV12 localities have the USB info, jumper and counter fields that are
                // updated here.
                if (locality != null)
                {
                    if (pollingResult is DeviceInfoCV12)
                    {
                        var eventData = (DeviceInfoCV12)pollingResult;

                        locality.USBDeviceInfo.ProcessorID = eventData.ProcessorID.ToString();
                        locality.USBDeviceInfo.Software = ULSoftwareVersion.CreateForCV12(eventData.SoftwareNumber, eventData.SoftwareVersion, eventData.SoftwareRevision);
                        locality.USBDeviceInfo.LastUpdate = DateTime.Now;
                    }

                    // This check is separate from the DeviceInfoCV12 check above, so each matching
                    // type is applied on its own.
                    if (pollingResult is ResultDataUSBDataCounters)
                    {
                        var eventData = pollingResult as ResultDataUSBDataCounters;
                        locality.USBDeviceInfo.LastUpdate = DateTime.Now;
                        locality.USBDeviceInfo.Uptime = eventData.UpTime;
                        locality.IDSwitch = eventData.SwitchValue;
                        locality.Jumpers.Update(eventData.JumperValue);
                        locality.DataCounters.CopyFrom(eventData.DataCounters);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the device's project details cannot be read or its project number
        /// differs from the file's. Returns true without uploading when the revisions match,
        /// otherwise returns the upload result. Any exception gives false.
        /// </summary>
        public override bool InstallFirmwareOnInitialConnection()
        {
            bool result = true;
            try
            {
                IFirmwareFileReader file = new IntelHexFile(Path.Combine(UnilockFolders.GetFolder(FolderType.FirmwareFolderCV12), "PIC118.hex"));
                InitProductInfo();
                var bootLoader = new BootLoaderUsb(m_Factory, this, file, m_FileProductInfo);
                bootLoader.ExpectedBootLoaderProject = 119;
                bootLoader.ReadFirmwareFile();

                if (!bootLoader.GetProjectDetailsFromDevice()) return false;
                if (!bootLoader.DoesFileProjectNumberEqualDevice()) return false;

                if (!bootLoader.DoesFileFirmwareRevisionEqualDevice())
                {
                    // Subscribed only around the upload, so log entries are raised only for this
                    // update.
                    bootLoader.UsbDeviceUpdated += bootLoader_DeviceUpdatedSuccessfully;
                    result = bootLoader.UploadFirmware();
                    bootLoader.UsbDeviceUpdated -= bootLoader_DeviceUpdatedSuccessfully;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Bytes per address and the list of elements (type, number, length) define how the boot
        /// loader reads name, processor, project, version and revision from the file.
        /// </summary>
        private void InitProductInfo()
        {
            m_FileProductInfo = new EmbeddedProductInfoCV12();
            this.m_FileProductInfo.BytesPerAddress = 2;
            this.m_FileProductInfo.AddProductElement(new EmbeddedProductElementString(EmbeddedElementType.SoftwareName, 5530, 10));
            this.m_FileProductInfo.AddProductElement(new EmbeddedProductElementInt(EmbeddedElementType.ProcessorID, -1, 1));
            this.m_FileProductInfo.AddProductElement(new EmbeddedProductElementBcd(EmbeddedElementType.ProjectNumber, -1, 2));
            this.m_FileProductInfo.AddProductElement(new EmbeddedProductElementBcd(EmbeddedElementType.SoftwareVersion, -1, 2));
            this.m_FileProductInfo.AddProductElement(new EmbeddedProductElementDateTime(EmbeddedElementType.SoftwareRevision, -1, 4));
        }

        private void bootLoader_DeviceUpdatedSuccessfully(Syvoto.UniLock.Common.Types.DataContracts.Enums.ProgramUSBDeviceResult updateResult, int projectNumber, DateTime softwareRevision)
        {
            // The log entry is built only when LogGenerated has a subscriber.
            if (LogGenerated != null)
            {
                dbLogEntry logEntry = BootLoaderUsb.GenerateUsbUpdateLog(updateResult, projectNumber, softwareRevision);
                LogGenerated(logEntry);
            }
        }
    }
}
