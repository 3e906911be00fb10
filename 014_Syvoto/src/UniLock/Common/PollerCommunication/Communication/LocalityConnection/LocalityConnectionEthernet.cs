/*
 * Base for IP connections. The Ethernet dialup unit is configured per remote unit and opened on
 * ConnectRemoteUnit, so Open does nothing.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    using Driver;
    using DialupUnit;
    using Types.DataContracts.Enums;
    using Types.LiveDataTypes.Locality;

    public abstract class LocalityConnectionEthernet : LocalityConnectionBase
    {
        protected LocalityConnectionEthernet()
        {
            DialupUnit = new LocalityDialupUnitEthernet();
        }

        public override LocalityConnectionMethod ConnectionMethod
        {
            get { return LocalityConnectionMethod.IP; }
        }

        public override void Open()
        {
        }

        /// <summary>
        /// Passes the remote unit, viewed as IIPUnit, to the Ethernet dialup unit.
        /// ConnectRemoteUnit then opens the unit configured here.
        /// </summary>
        public override void InitRemoteUnit(ILocality setup)
        {
            (DialupUnit as LocalityDialupUnitEthernet).Init(setup as IIPUnit);
        }

        public override void ConnectRemoteUnit(ILocality remoteUnit)
        {
            DialupUnit.Open();
        }
    }
}
