/*
 * Maps a UsbConnectionType to an IUsbConnection: Win32 yields a new UsbConnectionWin32, and any
 * other value yields null.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;

    public class UsbConnectionFactory
    {
        public static IUsbConnection GetUsbConnection(UsbConnectionType connectionType)
        {
            IUsbConnection returnValue = null;
            switch (connectionType)
            {
                case UsbConnectionType.Win32:
                    returnValue = new UsbConnectionWin32();
                    break;
            }
            return returnValue;
        }
    }
}
