/*
 * Reads a CV12 device-info record from raw USB bytes into the processor and software fields it
 * inherits from DeviceInfoBase, accepting only records whose first byte is 3.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
  [DataContract(Namespace = ConstNamespaces.CommonV1)]
  public class DeviceInfoCV12
    : DeviceInfoBase
  {
    #region Constructor(s)
    public DeviceInfoCV12()
    {
      ProcessorID     = 0;
      SoftwareNumber  = 0;
      SoftwareVersion = 0;
      SoftwareRevision= DateTime.MinValue;
    }
    #endregion Constructor(s)

    #region Public methods
    public override bool FillFromDeviceData(byte[] usbDeviceData)
    {
      int pos = 0;
      // GetByte, GetWord and GetSoftwareRevision all share pos by reference, so the order of these
      // reads decides which bytes each field takes.
      byte temp = GetByte(usbDeviceData, ref pos);
      if(temp == 3)
      {
        ProcessorID     = temp;
        SoftwareNumber  = GetWord(usbDeviceData, ref pos).BCDToDec();
        SoftwareVersion = GetWord(usbDeviceData, ref pos).BCDToDec();
        SoftwareRevision = GetSoftwareRevision(usbDeviceData, ref pos);
        return true;
      }

      // Any other first byte assigns nothing, so the field values set earlier remain.
      return false;
    }
    #endregion Public methods
  }
}
