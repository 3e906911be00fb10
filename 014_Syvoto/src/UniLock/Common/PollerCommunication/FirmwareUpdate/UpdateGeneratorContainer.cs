/*
 * Keeps one update string generator per firmware update type, and builds the fixed-size data
 * chunks those generators hand out. SetNewFirmwareData replaces any generator already held for the
 * type, and GetGenerator returns null for a type never set. Each chunk is the full software bytes,
 * a four-byte address and 1024 data bytes, and every chunk request updates an estimated progress
 * percentage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;


namespace Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate
{
  public class UpdateGeneratorContainer : IUpdateGeneratorContainer
  {
    private readonly Dictionary<FirmwareUpdateType, UpdateStringGeneratorProtocolV2> m_Elements;

    public UpdateGeneratorContainer()
    {
      m_Elements = new Dictionary<FirmwareUpdateType, UpdateStringGeneratorProtocolV2>();
    }

    public UpdateStringGeneratorProtocolV2 GetGenerator(FirmwareUpdateType deviceType)
    {
      UpdateStringGeneratorProtocolV2 returnValue;
      // A missing type leaves returnValue null.
      m_Elements.TryGetValue(deviceType, out returnValue);

      return returnValue;
    }

    public void SetNewFirmwareData(FirmwareUpdateType firmwareType, IDictionary<uint, byte> softwareData, FullSoftwareType fullSoftware)
    {
      m_Elements[firmwareType] = new UpdateStringGeneratorProtocolV2(softwareData, fullSoftware);
    }
  }

  public class UpdateStringGeneratorProtocolV2
  {
    /// <summary>
    /// Data bytes per chunk; progress advances in steps of this size.
    /// </summary>
    private const int PacketSize = 1024;
    private IDictionary<uint, byte> m_SoftwareData;
    private uint m_StartAddress;
    private uint m_EndAddress;

    public UpdateStringGeneratorProtocolV2(IDictionary<uint, byte> softwareData, IFullSoftware fullSoftware)
    {
      SoftwareData = softwareData;
      FullSoftware = fullSoftware;
      // Sets the starting estimate, which comes out as 1 for a range of 100 or more addresses.
      CalculatePercentageCompleted(m_StartAddress, 0);
    }

    public byte EstimatedPercentageCompleted { get; private set; }

    public IFullSoftware FullSoftware { get; }

    public IDictionary<uint, byte> SoftwareData
    {
      get => m_SoftwareData;
      set
      {
        m_SoftwareData = value;

        if (m_SoftwareData != null)
        {
          // Start is the first key in the dictionary's enumeration, and end is start plus the
          // entry count, so gaps between addresses are not reflected: keys from 0x1000 with 2048
          // entries give an end of 0x1800.
          m_StartAddress = m_SoftwareData.Keys.FirstOrDefault();
          m_EndAddress = m_StartAddress + (uint)m_SoftwareData.Count;
        }
        else
        {
          m_StartAddress = 0;
          m_EndAddress = 0;
        }
      }
    }

    public IEnumerable<byte> GetData(uint address)
    {
      var data = new List<byte>();
      if ((FullSoftware != null) && (SoftwareData != null))
      {
        // Chunk layout is the FullSoftware bytes, then the address big-endian (0x1000 gives 00 00
        // 10 00), then PacketSize data bytes, with 0xFF for addresses missing from the data.
        data.AddRange(FullSoftware.AsArray);

        // initialize start address...
        data.Add((byte)((address >> 24) & 0xFF));
        data.Add((byte)((address >> 16) & 0xFF));
        data.Add((byte)((address >> 8) & 0xFF));
        data.Add((byte)(address & 0xFF));

        int indexCounter;
        // The address check always holds, so the loop runs PacketSize times and leaves
        // indexCounter at 1024 for the progress estimate.
        for (indexCounter = 0; (address + indexCounter >= 0) && (indexCounter < PacketSize); indexCounter++)
        {
          if (!SoftwareData.TryGetValue((uint)(address + indexCounter), out var memoryValue))
          {
            memoryValue = 0xFF;
          }

          data.Add(memoryValue);
        }

        CalculatePercentageCompleted(address, indexCounter);
      }

      return data;
    }

    private void CalculatePercentageCompleted(uint address, int indexCounter)
    {
      // With null or empty data, start equals end and the estimate is left unchanged.
      if (m_StartAddress != m_EndAddress)
      {
        // Example with start 0x1000 and end 0x1800: a chunk at 0x1000 gives 1024*100/2048 = 50,
        // and the last chunk at 0x1400 gives 100, capped to 99. A chunk outside the range also
        // gives 99, and the estimate never drops below 1.
        if ((address >= m_StartAddress) && (address + indexCounter - 1 <= m_EndAddress))
        {
          var totalWritten = Math.Max(1, (int)(address + indexCounter - m_StartAddress));
          EstimatedPercentageCompleted =
            (byte)Math.Min(99, (totalWritten * 100) / (m_EndAddress - m_StartAddress));
          EstimatedPercentageCompleted = Math.Max((byte)1, EstimatedPercentageCompleted);
        }
        else
        {
          EstimatedPercentageCompleted = 99;
        }
      }
    }
  }
}
