/*
 * Transparent USB connection. The USB dialup unit is set up from a USB setup passed to Init and
 * opens on Open. It finds its device through a DeviceFinderCV12 unless that finder is replaced.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    using DialupUnit;
    using Driver.Behavior;
    using Types.DataContracts.Enums;
    using Types.LiveDataTypes.Connection;
    using Types.LiveDataTypes.Locality;
    using UsbDriver.DeviceFinder;

    public class LocalityConnectionTransparentUSB : LocalityConnectionTransparent
    {
        public LocalityConnectionTransparentUSB()
        {
            DialupUnit = new LocalityDialupUnitUSB();
            DeviceFinder = new DeviceFinderCV12();
            IsConnectionBusy = false;
        }

        public override LocalityConnectionMethod ConnectionMethod
        {
            get { return LocalityConnectionMethod.USB; }
        }

        /// <summary>
        /// Holds no value of its own; it reads and writes the finder on the dialup unit, so setting
        /// it after construction replaces the default.
        /// </summary>
        public IUsbDeviceFinder DeviceFinder
        {
            get { return (DialupUnit as LocalityDialupUnitUSB).DeviceFinder; }
            set { (DialupUnit as LocalityDialupUnitUSB).DeviceFinder = value; }
        }

        /// <summary>
        /// A setup that does not implement ILocalityConnectionSetupUSB reaches the unit as null.
        /// </summary>
        public override void Init(ILocalityConnectionSetup setup)
        {
            (DialupUnit as LocalityDialupUnitUSB).Init(setup as ILocalityConnectionSetupUSB);
        }

        public override void Open()
        {
            DialupUnit.Open();
        }

        /// <summary>
        /// Left empty, so ConnectRemoteUnit no longer opens the unit as the transparent base would.
        /// </summary>
        public override void InitRemoteUnit(ILocality setup)
        {
        }

        public override void ConnectRemoteUnit(ILocality remoteUnit)
        {
        }
    }
}
