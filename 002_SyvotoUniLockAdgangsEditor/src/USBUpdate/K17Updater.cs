/*
 * Checks a USB-connected K17 device and uploads firmware from a hex file when the device's
 * revision differs from the file or the device sits in boot mode. UpdateDevice does all of this on
 * a background task. It loads the hex data through the data service, reusing the cached data until
 * the file's write time changes. It then wires a communication driver factory over USB with
 * pass-through and dummy protocols, and describes the device's product fields before handing
 * everything to the boot loader. A successful update is logged back through the data service.
 * Every exception is caught inside the task, and the connection is closed at the end of each run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.K17;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol;

using Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.FilesAndFolders;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;

namespace Syvoto.UniLock.AdgangsEditor.USBUpdate
{
    public class K17Updater
    {
        private IEmbeddedProductInfo m_ProductInfo;
        private readonly IDataService m_DataProvider;
        /// <summary>
        /// Write time of the hex file that was last loaded; MinValue makes the first call load the
        /// file.
        /// </summary>
        private DateTime m_LastFirmwareFileChagedTime;

        /// <summary>
        /// Hex file contents keyed by address, kept between calls so an unchanged file is not
        /// parsed again.
        /// </summary>
        private IDictionary<uint, byte> m_HexData;

        public K17Updater(IDataService serviceProvider)
        {
            m_DataProvider = serviceProvider;
            m_LastFirmwareFileChagedTime = DateTime.MinValue;
        }

        /// <summary>
        /// Returns the started task; because every exception is caught inside, the task finishes
        /// normally even when the update fails.
        /// </summary>
        public Task UpdateDevice()
        {
            // Declared before the try so the finally block can detach the handler and close the
            // connection.
            BootLoaderUsb m_BootLoader = null;
            IPollerDriver openedConnection = null;
            var t = Task.Factory.StartNew(() =>
            {
                try
                {
                    var hf = Path.Combine(UnilockFolders.GetFolder(FolderType.Firmware), "PIC141.hex");

                    var fi = m_DataProvider.GetServeFileInfo(hf);
                    // Without file information the task ends before any connection is opened.
                    if (fi == null)
                    {
                        return;
                    }

                    var lwt = fi.LastWriteTime;
                    // Reloads when the file's write time differs from the cached one or nothing is
                    // cached yet; e.g. on the first call m_HexData is null, so the file is always
                    // read.
                    if (lwt != m_LastFirmwareFileChagedTime || m_HexData == null)
                    {

                        if (m_DataProvider.LoadHexData(hf, out m_HexData).ResultNumber != HexFileResultNumber.Ok)
                        {
                            return;
                        }

                        // The time is recorded only after a successful load, so a failed load is
                        // retried on the next call.
                        m_LastFirmwareFileChagedTime = lwt;
                    }

                    var connector = new GatewayConnector()
                    {
                        ConnectionMethod = LocalityConnectionType.USB,
                        PortNumber = 1,
                        OID = 0,
                    };
                    var encFact = new EncryptionFactoryDummy();
                    var lfp = new ProtocolFirmwareCV12(encFact);
                    var lc = new LocalityConnectionTransparentUSB();
                    // When the dial-up unit is the USB kind, its device finder is replaced with
                    // the K17 one before the connection is set up.
                    if (lc.DialupUnit is LocalityDialupUnitUSB bU)
                    {
                        bU.DeviceFinder = new DeviceFinderK17();
                    }

                    var setup = new LDLocalityConnectionSetupUSB(connector);
                    // The connection needs its setup before Open is called below.
                    lc.Init(setup);

                    ILocalityProtocol lp = new ProtocolCV12(new EncryptionFactoryDummy(), new LocalityConnectionLiveData(setup));
                    ILocalityConnectionProtocol lcp = new ProtocolLocalityConnectionPassThrough();
                    // Data relayed by the pass-through protocol is fed straight into the locality
                    // protocol.
                    lcp.RelayedDataReceived += lp.HandleReceivedData;
                    
                    var lld = new LDLocalityCV12(new Gateway(), connector, null);
                    var cdf = new CommunicationDriverFactory();
                    cdf.LocalityConnectionFirmwareProtocol = new ProtocolFirmwareUpdaterDummy(null);
                    cdf.LocalityFirmwareProtocol = lfp;
                    cdf.ControlUnitProtocol = new ControlUnitProtocolDummy();
                    cdf.LocalityConnectionProtocol = lcp;
                    cdf.LocalityProtocol = lp;
                    cdf.LocalityConnection = lc;
                    cdf.LocalityVerificationHandler = new LocalityVerificationHandlerDummy();
                    cdf.LocalityConnection.Open();
                    // Assigned only after Open succeeds, so the finally block closes only a
                    // connection that was actually opened.
                    openedConnection = cdf.LocalityConnection;

                    var ldLDLocality = new LDLocalityContinuous(lld);
                    var lch = new LocalityCommunicationHandlerCV12(cdf, ldLDLocality);
                    cdf.LocalityCommunicationHandler = lch;
                    var lcTemp = new LDLocalityConnectionSetupUSB(connector);
                    var lcld = new LocalityConnectionLiveData(lcTemp);
                    var lcch = new LocalityConnectionCommunicationHandler(cdf, lcld, "");
                    cdf.LocalityConnectionCommunicationHandler = lcch;

                    // Must run before the boot loader is created, since the boot loader receives
                    // m_ProductInfo.
                    InitProductInfo();

                    m_BootLoader = new BootLoaderUsb(cdf, lch, new IntelHexFile(m_HexData), m_ProductInfo);
                    // Each check must pass before the next one runs: read the device's details,
                    // then compare project numbers, then decide whether to upload.
                    if (!m_BootLoader.GetProjectDetailsFromDevice())
                    {
	                    return;
                    }

                    if (!m_BootLoader.DoesFileProjectNumberEqualDevice())
                    {
	                    return;
                    }

                    // Uploads when the revisions differ, and also when they match but the device
                    // is still in boot mode.
                    if (!m_BootLoader.DoesFileFirmwareRevisionEqualDevice() || m_BootLoader.IsBootMode())
                    {
	                    // The handler is attached before the upload so the upload's result gets
	                    // logged.
	                    m_BootLoader.UsbDeviceUpdated += loader_DeviceUpdatedSuccessfully;
	                    m_BootLoader.UploadFirmware();
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (Exception ex)
                {
                    // Any other exception is written to the trace; IO and disposed-object
                    // exceptions are dropped silently.
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(string.Format("Unexpected exception: {0}", ex), false));
                }
                finally
                {
                    if (m_BootLoader != null)
                    {
                        // Detaches the handler even when the upload threw, since a new boot loader
                        // is built on every call.
                        m_BootLoader.UsbDeviceUpdated -= loader_DeviceUpdatedSuccessfully;
                    }
                    openedConnection?.Close();
                }
                
            });
            return t;
        }

        /// <summary>
        /// Passes the boot loader's update result, software number and new revision to the data
        /// service's log.
        /// </summary>
        private void loader_DeviceUpdatedSuccessfully(ProgramUSBDeviceResult updateResult, int softwareNumber, DateTime newSoftwareRevision)
        {
	        m_DataProvider.LogUsbDeviceUpdated(updateResult, softwareNumber, newSoftwareRevision);
        }

        /// <summary>
        /// Builds a new product description on every update, with two bytes per address and five
        /// elements: a serial number of length 3 with 9248 as its second argument, followed by
        /// software revision, hardware revision, build time and buffer size, each with -1 there.
        /// </summary>
        private void InitProductInfo()
        {
	        m_ProductInfo = new EmbeddedProductInfoK17();
	        ((EmbeddedProductInfoK17)m_ProductInfo).BytesPerAddress = 2;
	        m_ProductInfo.AddProductElement(new EmbeddedProductElementString(EmbeddedElementType.ProductSerialNumber, 9248, 3));
	        m_ProductInfo.AddProductElement(new EmbeddedProductElementBcd(EmbeddedElementType.EmbeddedSwRevision, -1, 2));
	        m_ProductInfo.AddProductElement(new EmbeddedProductElementHex(EmbeddedElementType.HwRevision, -1, 2));
	        m_ProductInfo.AddProductElement(new EmbeddedProductElementDateTimeBCD(EmbeddedElementType.EmbeddedBuildTime, -1, 4));
            m_ProductInfo.AddProductElement(new EmbeddedProductElementString(EmbeddedElementType.BufferSize, -1, 10));
        }
    }
}
