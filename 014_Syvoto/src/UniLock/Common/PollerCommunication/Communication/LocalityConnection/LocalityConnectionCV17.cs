/*
 * IP connection whose dialup unit is a LocalityDialupUnitCV17 driving a TCP poller driver built
 * from the setup. The Ethernet unit created by the base constructor is closed and replaced during
 * construction.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    using Driver;
    using DialupUnit;
    using CommonClassLib;
    using Types.DataContracts.Enums;
    using Types.LiveDataTypes.Connection;
    using Types.LiveDataTypes.Locality;

    public class LocalityConnectionCV17 : LocalityConnectionEthernet
    {
        public LocalityConnectionCV17(ILocalityConnectionSetupCV17 setup)
        {
            // Base constructors run first, so a LocalityDialupUnitEthernet already exists here and
            // the private Init replaces it. The argument's static type selects the private
            // overload.
            Init(setup);
        }

        public override LocalityConnectionMethod ConnectionMethod
        {
            get { return LocalityConnectionMethod.IP; }
        }

        public override void Init(ILocalityConnectionSetup connectionSetup)
        {
            Init(connectionSetup as ILocalityConnectionSetupCV17);
        }

        /// <summary>
        /// Unlike the Ethernet parent, the link opens here, and ConnectRemoteUnit does nothing.
        /// </summary>
        public override void Open()
        {
            this.DialupUnit.Open();
        }

        public override void InitRemoteUnit(ILocality setup)
        {
        }

        public override void ConnectRemoteUnit(ILocality remoteUnit)
        {
        }

        private void Init(ILocalityConnectionSetupCV17 setup)
        {
            // The previous unit is closed before it is replaced, so each Init call leaves one
            // fresh unit and driver.
            if (DialupUnit != null) DialupUnit.Close();
            UnhookDialupUnit();
            DialupUnit = new LocalityDialupUnitCV17(GetPollerDriverTCP(setup), setup.IDSwitch);
            IsConnectionBusy = false;
        }

        /// <summary>
        /// Takes the setup as IIPUnit, which the CV17 setup type converts to implicitly.
        /// </summary>
        private PollerDriverTCP GetPollerDriverTCP(IIPUnit setup)
        {
            var pollerDriver = new PollerDriverTCP();
            pollerDriver.Init(setup);

            return pollerDriver;
        }
    }
}
