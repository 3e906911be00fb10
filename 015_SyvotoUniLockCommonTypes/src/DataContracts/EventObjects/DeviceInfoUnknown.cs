/*
 * Fallback device-info type: FillFromDeviceData ignores its bytes and always returns false.
 */
using System;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    public class DeviceInfoUnknown : DeviceInfoBase
    {
        public override Boolean FillFromDeviceData(byte[] usbDeviceData)
        {
            return false;
        }
    }
}
