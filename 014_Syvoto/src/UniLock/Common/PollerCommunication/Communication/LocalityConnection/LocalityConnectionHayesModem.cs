/*
 * Serial connection through a modem. An RS232 poller driver gets a modem COM-port behavior and is
 * initialised from the setup passed to the constructor, then wrapped in a
 * LocalityDialupUnitHayesModem.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    using Driver;
    using DialupUnit;
    using CommonClassLib;
    using Driver.Behavior;
    using System.IO.Ports;
    using Types.DataContracts.Enums;
    using Types.LiveDataTypes.Connection;
    using Types.LiveDataTypes.Locality;

    public class LocalityConnectionHayesModem : LocalityConnectionBase
    {
        public LocalityConnectionHayesModem(LDLocalityConnectionSetupRS232 setup)
        {
            DialupUnit = new LocalityDialupUnitHayesModem(GetPollerDriverRS232(setup));
            IsConnectionBusy = false;
        }

        public override LocalityConnectionMethod ConnectionMethod
        {
            get { return LocalityConnectionMethod.RS232; }
        }

        /// <summary>
        /// Of the four lifecycle calls, only Open acts here; the link opens when Open is called.
        /// </summary>
        public override void Open()
        {
            DialupUnit.Open();
        }

        /// <summary>
        /// The setup is taken once in the constructor, so a setup passed here is ignored.
        /// </summary>
        public override void Init(ILocalityConnectionSetup connectionSetup)
        {
        }

        public override void InitRemoteUnit(ILocality setup)
        {
        }

        public override void ConnectRemoteUnit(ILocality remoteUnit)
        {
        }

        private PollerDriverRS232 GetPollerDriverRS232(LDLocalityConnectionSetupRS232 setup)
        {
            // The driver is initialised before the dialup unit receives it.
            var pollerDriver = new PollerDriverRS232(new LocalityBehaviorComPortModem());
            pollerDriver.Init(setup);
            return pollerDriver;
        }
    }
}
