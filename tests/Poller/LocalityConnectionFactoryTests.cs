/*
 * Checks the USB locality connection built from a USB setup of (7, 3). It must be the transparent
 * USB type, report the USB method, give 3 to both the USB driver's ID and the device finder's ID
 * number, and not be opened yet. Only the setup's second value, 3, is checked by the assertions.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Xunit;

namespace UniLock.Tests.Poller
{
    public class LocalityConnectionFactoryTests
    {
        [Fact]
        public void UsbConnectionLooksForTheUnitOnTheSetupIdSwitchAndStaysClosed()
        {
            ILocalityConnection connection = LocalityConnectionFactory.GetLocalityConnectionUSB(new LDLocalityConnectionSetupUSB(7, 3));

            var usb = Assert.IsType<LocalityConnectionTransparentUSB>(connection);
            Assert.Equal(LocalityConnectionMethod.USB, usb.ConnectionMethod);
            Assert.Equal(3, ((IPollerDriverUSB)usb.DialupUnit).ID);
            Assert.Equal(3, usb.DeviceFinder.IDNumber);
            Assert.Equal(ConnectStatus.Closed, usb.ConnectionStatus);
        }
    }
}
