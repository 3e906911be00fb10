/*
 * Drives a firmware update of a USB-connected device through its bootloader, using the firmware
 * image held by the file reader. UploadFirmware runs UpdateDevice, which opens the connection and
 * listens to polling results so that m_DeviceInfo tracks what the device reports. The device's
 * product details, mode and revision then decide whether it is switched into boot mode. Next the
 * firmware protocol's packets are listened to, so a query can capture the bootloader's
 * MemoryRegionSetup; the device is then erased, its regions are written in packets and it is
 * reset. The outcome is raised through UsbDeviceUpdated, and GenerateUsbUpdateLog turns it into a
 * log entry.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.FilesAndFolders;

namespace Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate
{
  public class BootLoaderUsb
  {
    /// <summary>
    /// Region type compared against MemoryRegion.RegionType; ProgramDevice handles regions of this
    /// type apart from the rest.
    /// </summary>
    private const byte EepromMemoryRegion = 3;

    private readonly IEmbeddedProductInfo m_EmbeddedProductInfo;
    /// <summary>
    /// Firmware bytes keyed by byte address, taken from the file reader; ProgramRegion reads them
    /// and fills missing keys with filler values.
    /// </summary>
    private IDictionary<uint, byte> m_AddressData;
    /// <summary>
    /// Regions from the last successful QueryDevice; ProgramDevice walks them by index.
    /// </summary>
    private List<MemoryRegion> m_MemoryRegions = new List<MemoryRegion>();
    /// <summary>
    /// Last MemoryRegionSetup seen by OnPacketReceived; PerformQuery needs it non-null and reads
    /// the device family, regions and BytesPerPacket from it.
    /// </summary>
    private MemoryRegionSetup m_MemoryRegionSetup;
    /// <summary>
    /// Replaced only by OnPollingResult; until a device reply arrives it stays DeviceInfoUnknown,
    /// which no boot-mode check treats as boot mode.
    /// </summary>
    private IDeviceInfoUSB m_DeviceInfo = new DeviceInfoUnknown();
    /// <summary>
    /// Bytes of firmware data per device address; PerformQuery sets it to 1 or 2 by device family,
    /// and ProgramRegion multiplies addresses by it.
    /// </summary>
    private byte m_BytesPerAddress = 2;

    private readonly IPollerDriverFactory m_PollerDriverFactory;
    private readonly ILocalityFirmwareCommunicationHandler m_FirmwareCommunicationHandler;
    private readonly IFirmwareFileReader m_HexFileReader;

    /// <summary>
    /// Cleared by the device checks when no update is wanted; it decides whether boot mode is
    /// entered and whether a failed query is followed by a reset.
    /// </summary>
    private bool m_UpgradeDevice;

    /// <summary>
    /// Software number compared with what the device reports; a match is treated as the device
    /// already running its bootloader.
    /// </summary>
    public int ExpectedBootLoaderProject { get; set; }
    /// <summary>
    /// Raised once per successful query, with the result and the file's project number and
    /// revision.
    /// </summary>
    public event Action<ProgramUSBDeviceResult, int, DateTime> UsbDeviceUpdated;

    public BootLoaderUsb(IPollerDriverFactory pollerFactory,
      ILocalityFirmwareCommunicationHandler firmwareCommunicationHandler, IFirmwareFileReader hexFileReader,
      IEmbeddedProductInfo embeddedProductInfo)
    {
      m_AddressData = new Dictionary<uint, byte>();
      m_PollerDriverFactory = pollerFactory;
      m_FirmwareCommunicationHandler = firmwareCommunicationHandler;
      m_HexFileReader = hexFileReader;
      m_EmbeddedProductInfo = embeddedProductInfo;

      // Fills the product info from whatever the reader already holds, so a file read before
      // construction is picked up.
      SetNewAddressData();
    }

    public void ReadFirmwareFile()
    {
      var hexFileResult = m_HexFileReader.ReadFile();
      // On a failed read, the previous address data and product info stay as they were.
      if (hexFileResult.ResultNumber == HexFileResultNumber.Ok)
      {
        SetNewAddressData();
      }
    }

    public bool GetProjectDetailsFromDevice()
    {
      // Attached only for this request so the reply can update m_DeviceInfo, and detached in
      // finally even when an exception occurs.
      m_PollerDriverFactory.GetLocalityProtocol().PollingResult += OnPollingResult;
      try
      {
        return GetProductDetailsFromDevice();
      }
      catch
      {
        // Any exception from the request returns true, the same value as a Ready status.
        return true;
      }
      finally
      {
        m_PollerDriverFactory.GetLocalityProtocol().PollingResult -= OnPollingResult;
      }
    }

    public bool DoesFileProjectNumberEqualDevice()
    {
      return CheckFileFirmwareVersusDevice();
    }

    public bool DoesFileFirmwareRevisionEqualDevice()
    {
      return IsFileRevisionSameAsDevice();
    }

    public bool UploadFirmware()
    {
      ProgramUSBDeviceResult usbUpdateResult;

      try
      {
        // Any exception escaping UpdateDevice counts as a failed upgrade; DeviceUpgradeNotRequired
        // also yields false.
        usbUpdateResult = UpdateDevice();
      }
      catch
      {
        usbUpdateResult = ProgramUSBDeviceResult.DeviceNotUpgraded;
      }

      return usbUpdateResult == ProgramUSBDeviceResult.DeviceUpgraded;
    }

    public bool IsBootMode()
    {
      var result = false;

      // Only a K17 device reports an operation mode; every other device type gives false.
      if (m_DeviceInfo is DeviceInfoK17 deviceInfo)
      {
        result = deviceInfo.OperationMode == DeviceInfoK17.OperationModeK17.BootMode;
      }

      return result;
    }

    // Support functions
    private void Open()
    {
      m_FirmwareCommunicationHandler.OpenWithoutFirmwareUpdate();
    }

    private void Close()
    {
      m_FirmwareCommunicationHandler.Close();
    }

    private void SetNewAddressData()
    {
      // Replaces the dictionary with the reader's current data; when it has no entries, the
      // product info is left unchanged.
      m_AddressData = m_HexFileReader.FirmwareData;
      if (m_AddressData.Count > 0)
      {
        SetNewFirmwareData();
      }
    }

    private void SetNewFirmwareData()
    {
      // Each product element is filled byte by byte from its RealAddress, with 0 for addresses
      // missing from the file. The loop ends only when OffsetAddress reaches Length, and AddByte
      // is the only call inside it; an element already at its length is skipped.
      foreach (var productElement in m_EmbeddedProductInfo.ElementList)
      {
        while (productElement.OffsetAddress < productElement.Length)
        {
          if (m_AddressData.TryGetValue(productElement.RealAddress, out var memoryValue))
          {
            productElement.AddByte(memoryValue);
          }
          else
          {
            productElement.AddByte(0);
          }
        }
      }
    }

    private bool GetProductDetailsFromDevice()
    {
      return m_PollerDriverFactory.GetLocalityCommunicationHandler().SendProductNameRequest() ==
             CommunicationStatus.Ready;
    }

    private bool CheckFileFirmwareVersusDevice()
    {
      // Passes when the project numbers match or the device reports the bootloader project, and
      // then only if the software versions also match. Example: file project 7, device project 7
      // and equal versions give true; device project 9, not the bootloader project, gives false.
      if ((m_EmbeddedProductInfo.GetProjectNumber() != m_DeviceInfo.SoftwareNumber) &&
          (m_DeviceInfo.SoftwareNumber != ExpectedBootLoaderProject))
      {
        return false;
      }

      if (m_EmbeddedProductInfo.GetSoftwareVersion() != m_DeviceInfo.SoftwareVersion)
      {
        return false;
      }

      return true;
    }

    private bool IsFileRevisionSameAsDevice()
    {
      // Compares the full revision DateTime, unlike CheckSoftwareRevision, which compares dates
      // only, and gives false whenever the device reports the bootloader project.
      return (m_EmbeddedProductInfo.GetSoftwareRevision() ==
              m_DeviceInfo.SoftwareRevision) && ((m_DeviceInfo.SoftwareNumber !=
                                                  ExpectedBootLoaderProject));
    }

    private ProgramUSBDeviceResult UpgradeSoftware()
    {
      var usbUpdateResult = ProgramDevice() ? ProgramUSBDeviceResult.DeviceUpgraded : ProgramUSBDeviceResult.DeviceNotUpgraded;
      // Runs on every outcome, after the reset that ProgramDevice already sends when programming
      // succeeds.
      ResetDevice();

      return usbUpdateResult;
    }

    private bool ProgramDevice()
    {
      var isDeviceProgrammed = false;
      // Programming starts with an erase; the query that follows only checks that the bootloader
      // answers, and its region list is discarded.
      var transmitPacket = new DataPacketTransmitCV12BootLoader {Command = BootloaderCommand.EraseDevice};

      if (m_FirmwareCommunicationHandler.HandleTransmit(transmitPacket) == CommunicationStatus.Ready)
      {
        isDeviceProgrammed = PerformQuery(out _);
      }

      if (isDeviceProgrammed)
      {
        // skipDataMemoryRegion starts true, so the loop makes one pass that programs only regions
        // whose type is not EepromMemoryRegion, then sets allRegionsHandled and stops.
        var skipDataMemoryRegion = true;
        var allRegionsHandled = false;
        while (!skipDataMemoryRegion || !allRegionsHandled)
        {
          for (byte currentRegion = 0; currentRegion < m_MemoryRegions.Count; currentRegion++)
          {
            // Since && binds tighter than ||, a region is programmed when it is EEPROM on a data
            // pass, or non-EEPROM on a non-data pass.
            if (!skipDataMemoryRegion && (m_MemoryRegions[currentRegion].RegionType == EepromMemoryRegion) || skipDataMemoryRegion && (m_MemoryRegions[currentRegion].RegionType != EepromMemoryRegion))
            {
              isDeviceProgrammed = isDeviceProgrammed && ProgramRegion(currentRegion);
              // Each programmed region is closed with ProgramComplete; once a region fails, no
              // later region is programmed.
              if (isDeviceProgrammed)
              {
                transmitPacket = new DataPacketTransmitCV12BootLoader();
                transmitPacket.Command = BootloaderCommand.ProgramComplete;
                isDeviceProgrammed &= m_FirmwareCommunicationHandler.HandleTransmit(transmitPacket) ==
                                      CommunicationStatus.Ready;
              }
            }
          }

          if (!skipDataMemoryRegion)
          {
            skipDataMemoryRegion = true;
          }
          else
          {
            allRegionsHandled = true;
          }
        }

        if (isDeviceProgrammed)
        {
          // Success also requires the reset command to return Ready.
          isDeviceProgrammed = ResetDevice();
        }
      }

      return isDeviceProgrammed;
    }

    private void RequestDeviceSoftware()
    {
      var requestPacket = GenerateProductNameRequestString();
      // The reply comes back as a polling result and reaches m_DeviceInfo through OnPollingResult;
      // the send status is ignored.
      m_FirmwareCommunicationHandler.HandleTransmit(requestPacket);
    }

    private static IDataPacketTransmit GenerateProductNameRequestString()
    {
      var requestPacket = new DataPacketTransmitCV12(CV12Command.ProductNameRequest)
      {
        ExpectedResponse = CV12Command.ProductNameResponse
      };
      return requestPacket;
    }

    private bool QueryDevice()
    {
      var querySucceeded = false;

      if (PerformQuery(out var retrievedMemoryRegions))
      {
        // Regions are stored only on success, so a failed query keeps the previous list.
        m_MemoryRegions = retrievedMemoryRegions;
        querySucceeded = true;
      }

      return querySucceeded;
    }

    private bool PerformQuery(out List<MemoryRegion> memoryRegions)
    {
      var querySucceeded = false;
      memoryRegions = new List<MemoryRegion>();

      var transmitPacket = new DataPacketTransmitCV12BootLoader();
      transmitPacket.Command = BootloaderCommand.QueryDevice;
      transmitPacket.ExpectedResponse = BootloaderCommand.QueryDevice;
      // Relies on OnPacketReceived having stored a MemoryRegionSetup, which can only happen while
      // UpdateDevice has that handler attached.
      if (m_FirmwareCommunicationHandler.HandleTransmit(transmitPacket) == CommunicationStatus.Ready &&
          (m_MemoryRegionSetup != null))
      {
        querySucceeded = true;
        var memoryRegionSetup = m_MemoryRegionSetup;
        memoryRegions = memoryRegionSetup.MemoryRegions;

        // PIC18 and PIC32 use one data byte per address and PIC24 uses two; any other family fails
        // the query, though the out parameter still holds the setup's regions.
        switch (m_MemoryRegionSetup.DeviceFamily)
        {
          case (byte)DeviceFamily.Pic18Family:
            m_BytesPerAddress = 1;
            break;
          case (byte)DeviceFamily.Pic24Family:
            m_BytesPerAddress = 2;
            break;
          case (byte)DeviceFamily.Pic32Family:
            m_BytesPerAddress = 1;
            break;
          default:
            querySucceeded = false;
            break;
        }
      }

      return querySucceeded;
    }

    private ProgramUSBDeviceResult UpdateDevice()
    {
      SyvotoTrace.Tracer.TraceInformationWithMethodInfo("Enter");

      Open();

      var usbUpdateResult = ProgramUSBDeviceResult.DeviceUpgradeNotRequired;
      // Starts true; the device checks may clear it.
      m_UpgradeDevice = true;
      // Attached before the device checks so product name replies update m_DeviceInfo.
      m_PollerDriverFactory.GetLocalityProtocol().PollingResult += OnPollingResult;

      // Called outside the try, but it catches its own exceptions by clearing m_UpgradeDevice.
      var alreadyInBootMode = SetBootModeIfNecessary();

      try
      {
        if (m_UpgradeDevice && !alreadyInBootMode)
        {
          SetDeviceInBootmode();
        }

        // Raw received data goes to the firmware protocol only during the update, and its packets
        // reach OnPacketReceived, which captures the MemoryRegionSetup the query needs.
        m_PollerDriverFactory.GetLocalityConnection().DataReceived +=
          m_PollerDriverFactory.GetLocalityFirmwareProtocol().HandleReceivedData;
        m_PollerDriverFactory.GetLocalityFirmwareProtocol().PacketReceived += OnPacketReceived;

        DebugInfo.AddMethodInfo("UpdateDevice - locality firmware protocol hash: {0}", true, 0,
          m_PollerDriverFactory.GetLocalityFirmwareProtocol().GetHashCode());

        // QueryDevice is sent whether or not m_UpgradeDevice is set; the flag only decides
        // boot-mode entry above and the reset after a failed query.
        if (QueryDevice())
        {
          usbUpdateResult = UpgradeSoftware();
          SignalUpdateResult(usbUpdateResult);
        }
        else if (m_UpgradeDevice)
        {
          ResetDevice();
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        // Detaches every handler attached above, also after an exception; the empty catch swallows
        // exceptions, so the result keeps its last assigned value.
        m_PollerDriverFactory.GetLocalityConnection().DataReceived -=
          m_PollerDriverFactory.GetLocalityFirmwareProtocol().HandleReceivedData;
        m_PollerDriverFactory.GetLocalityFirmwareProtocol().PacketReceived -= OnPacketReceived;
        m_PollerDriverFactory.GetLocalityProtocol().PollingResult -= OnPollingResult;
      }

      return usbUpdateResult;
    }

    private bool SetBootModeIfNecessary()
    {
      var alreadyInBootMode = false;

      try
      {
        // The send result is not checked; the checks below read whatever m_DeviceInfo holds
        // afterwards.
        RequestDeviceSoftware();
        if (m_EmbeddedProductInfo != null)
        {
          alreadyInBootMode = CheckAlreadyInBootMode();
          if (!alreadyInBootMode)
          {
            // The revision is compared only when the device is not already in boot mode.
            CheckSoftwareRevision();
          }
        }
      }
      catch
      {
        m_UpgradeDevice = false;
      }

      return alreadyInBootMode;
    }

    private bool CheckAlreadyInBootMode()
    {
      var alreadyInBootMode = false;

      // Device types other than K17 and CV12, including DeviceInfoUnknown, leave the result false
      // and the upgrade flag set.
      var deviceK17 = m_DeviceInfo as DeviceInfoK17;
      if (deviceK17 != null)
      {
        alreadyInBootMode = (deviceK17.OperationMode == DeviceInfoK17.OperationModeK17.BootMode);
      }
      else if ((m_DeviceInfo is DeviceInfoCV12) && (m_EmbeddedProductInfo.GetProjectNumber() != m_DeviceInfo.SoftwareNumber))
      {
        // A CV12 device with a different project number is either running the bootloader or is
        // another product, and another product is not upgraded.
        if (m_DeviceInfo.SoftwareNumber == ExpectedBootLoaderProject)
        {
          alreadyInBootMode = true;
          SyvotoTrace.Tracer.TraceInformationWithMethodInfo("Device unexpectedly in boot mode");
        }
        else
        {
          m_UpgradeDevice = false;
        }
      }

      return alreadyInBootMode;
    }

    private void CheckSoftwareRevision()
    {
      // Only the date parts are compared, so two revisions on the same day with different times
      // count as equal and stop the upgrade.
      if (m_DeviceInfo.SoftwareRevision.Date == m_EmbeddedProductInfo.GetSoftwareRevision().Date)
      {
        m_UpgradeDevice = false;
      }
    }

    private void SetDeviceInBootmode()
    {
      ActivateBootLoader();
      // The connection is closed and reopened after the bootloader is activated.
      Close();
      Open();
    }

    private void ActivateBootLoader()
    {
      var activateBootLoaderPacket = new DataPacketTransmitCV12(CV12Command.ActivateDeviceLoader);
      m_FirmwareCommunicationHandler.HandleTransmit(activateBootLoaderPacket);
      // Fixed three-second wait after the activate command, whose send status is not checked.
      Thread.Sleep(3000);
    }

    // Returns true if OK else false
    private bool ResetDevice()
    {
      bool returnValue;
      try
      {
        var transmitPacket = new DataPacketTransmitCV12BootLoader();
        transmitPacket.Command = BootloaderCommand.ResetDevice;
        returnValue = m_FirmwareCommunicationHandler.HandleTransmit(transmitPacket) ==
                      CommunicationStatus.Ready;
        // Waits five seconds before reopening; the return value reflects only the reset send, and
        // any exception, including one from Close or Open, gives false.
        Thread.Sleep(5000);
        Close();
        Open();
      }
      catch
      {
        returnValue = false;
      }

      return returnValue;
    }

    private bool ProgramRegion(byte currentRegion)
    {
      var transmitSucceeded = true;
      // Walks device addresses from the region start to EndAddress, building packets of up to
      // BytesPerPacket bytes and sending only the packets that hold data.
      var currentAddress = m_MemoryRegions[currentRegion].Address;
      var isEmptyDataPacket = true;
      var transmitCompletePacket = false;
      byte subAddressCounter = 1;
      byte memoryValue;
      // Counts bytes over the whole region, not per packet, to place the every-fourth-byte filler.
      ulong totalPacketsPerMemoryCycle = 0;

      while ((currentAddress < m_MemoryRegions[currentRegion].EndAddress) && transmitSucceeded)
      {
        var transmitPacket = new BootLoaderProgramDevice {Command = BootloaderCommand.ProgramDevice, Address = currentAddress, RequiresDelayOnNoResponse = false};

        byte programPacketCounter = 0;
        for (; programPacketCounter < m_MemoryRegionSetup.BytesPerPacket; programPacketCounter++)
        {
          // The byte key is the address times bytes per address plus the sub-byte offset: with 2
          // bytes per address, address 0x100 reads keys 0x200 and then 0x201.
          if (!m_AddressData.TryGetValue(currentAddress * m_BytesPerAddress + subAddressCounter - 1, out memoryValue))
          {
            // Missing bytes become 0xFF, except that with two bytes per address every fourth byte
            // of the region becomes 0; for example, counter 3 gives (3+1)%4 == 0.
            if ((m_BytesPerAddress == 2) && ((totalPacketsPerMemoryCycle + 1) % 4 == 0))
            {
              memoryValue = 0;
            }
            else
            {
              memoryValue = 0xFF;
            }
          }

          totalPacketsPerMemoryCycle++;

          transmitPacket.AddData(memoryValue);
          if (memoryValue != 0xFF)
          {
            if (m_BytesPerAddress == 2)
            {
              // With two bytes per address, the second byte of an odd address does not mark the
              // packet as holding data; when the region starts at an even address, that is exactly
              // where the 0 filler lands.
              if ((currentAddress % 2 == 0) || (subAddressCounter != 2))
              {
                isEmptyDataPacket = false;
              }
            }
            else
            {
              isEmptyDataPacket = false;
            }
          }

          if (subAddressCounter == m_BytesPerAddress)
          {
            currentAddress++;
            subAddressCounter = 1;
          }
          else
          {
            subAddressCounter++;
          }

          // When EndAddress is reached mid-packet, the counter is bumped before break because the
          // for increment is skipped; for example, the 10th byte at counter 9 makes it 10, the
          // number of bytes added.
          if (currentAddress >= m_MemoryRegions[currentRegion].EndAddress)
          {
            programPacketCounter++;
            break;
          }
        }

        transmitPacket.BytesPerPacket = programPacketCounter;
        if (!isEmptyDataPacket)
        {
          // After one or more skipped empty packets, a ProgramComplete is sent before the next
          // packet with data; its status is not checked.
          if (transmitCompletePacket)
          {
            var transmitCompletePacket2 =
              new DataPacketTransmitCV12BootLoader(BootloaderCommand.ProgramComplete);
            m_FirmwareCommunicationHandler.HandleTransmit(transmitCompletePacket2);
            transmitCompletePacket = false;
          }

          var communicationStatus = m_FirmwareCommunicationHandler.HandleTransmit(transmitPacket);
          transmitSucceeded &= (communicationStatus == CommunicationStatus.Ready);
        }
        else
        {
          // Empty packets are not sent.
          transmitCompletePacket = true;
        }

        isEmptyDataPacket = true;
      }

      return transmitSucceeded;
    }

    private void SignalUpdateResult(ProgramUSBDeviceResult updateResult)
    {
      // Reports the file's project number and revision, not the device's.
      UsbDeviceUpdated?.Invoke(updateResult, m_EmbeddedProductInfo.GetProjectNumber(), m_EmbeddedProductInfo.GetSoftwareRevision());
    }

    public static dbLogEntry GenerateUsbUpdateLog(ProgramUSBDeviceResult updateResult, int projectNumber, DateTime softwareRevision)
    {
      dbLogEntry logEntry = null;
      // Only upgraded and not-upgraded results produce an entry; any other result returns null.
      if (updateResult == ProgramUSBDeviceResult.DeviceUpgraded)
      {
        logEntry = new dbLogEntry
        {
          LogNumber = PollingLogNumber.PollerUsbFwUpdOk,
          SaveLog = true,
          ShowLog = true,
          AlarmType = AlarmTypes.None
        };
      }
      else if (updateResult == ProgramUSBDeviceResult.DeviceNotUpgraded)
      {
        logEntry = new dbLogEntry
        {
          LogNumber = PollingLogNumber.PollerUsbFwUpdFailed,
          SaveLog = true,
          ShowLog = true,
          AlarmType = AlarmTypes.None
        };
      }

      // Revision text is added only when a revision is known; for example, project 12 gives text
      // starting "(PIC12 Rev.:".
      if ((logEntry != null) && (softwareRevision != DateTime.MinValue))
      {
        logEntry.ProgramRevision =
          $"(PIC{projectNumber} Rev.:{FormatUtils.FormatTime_YMD(softwareRevision)})";
      }

      return logEntry;
    }

    private void OnPollingResult(IPollerEventDataContainer receivedString)
    {
      // Only device-info results replace m_DeviceInfo; other polling results are ignored.
      if (receivedString is IDeviceInfoUSB deviceInfoUSB)
      {
        m_DeviceInfo = deviceInfoUSB;
      }
    }

    private void OnPacketReceived(IDataPacketReceiver packet)
    {
      if (packet is MemoryRegionSetup setup)
      {
        DebugInfo.AddMethodInfo("BootLoaderUsb::OnPacketReceived - MemoryRegionReceived", true, 0);
        // Keeps the latest setup for PerformQuery.
        m_MemoryRegionSetup = setup;
      }
    }
  }
}
