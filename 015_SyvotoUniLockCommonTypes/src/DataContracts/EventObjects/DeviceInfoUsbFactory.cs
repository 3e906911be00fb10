/*
 * Chooses an IDeviceInfoUSB handler for raw device bytes by linking three handlers through their
 * Successor properties and asking the first one for a handler. The chain is built again on every
 * call.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    public class DeviceInfoUsbFactory
    {
        public static IDeviceInfoUSB GetDeviceInfoClass(byte[] deviceData)
        {
            return GetDeviceInfoHandler(deviceData);
        }

        private static IDeviceInfoUSB GetDeviceInfoHandler(byte[] deviceData)
        {
            IDeviceInfoUSB cv12Handler = new DeviceInfoCV12();
            IDeviceInfoUSB k17Handler = new DeviceInfoK17();
            IDeviceInfoUSB unknownHandler = new DeviceInfoUnknown();

            // The links set the order the handlers are tried in: CV12, then K17, then the
            // DeviceInfoUnknown fallback.
            cv12Handler.Successor = k17Handler;
            k17Handler.Successor = unknownHandler;

            return cv12Handler.GetHandler(deviceData);
        }
    }
}
