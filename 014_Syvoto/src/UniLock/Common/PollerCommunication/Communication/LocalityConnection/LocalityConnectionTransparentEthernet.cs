/*
 * Transparent IP connection. The Ethernet dialup unit takes its IP settings from each remote unit
 * and opens through ConnectRemoteUnit, inherited from the transparent base.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    using DialupUnit;
    using Types.DataContracts.Enums;
    using Types.LiveDataTypes.Connection;
    using Types.LiveDataTypes.Locality;

    public class LocalityConnectionTransparentEthernet : LocalityConnectionTransparent
    {
        public LocalityConnectionTransparentEthernet()
        {
            DialupUnit = new LocalityDialupUnitEthernet();
            IsConnectionBusy = false;
        }

        public override LocalityConnectionMethod ConnectionMethod
        {
            get { return LocalityConnectionMethod.IP; }
        }

        /// <summary>
        /// Connection-level setup is ignored; addressing comes from the remote unit in
        /// InitRemoteUnit instead.
        /// </summary>
        public override void Init(ILocalityConnectionSetup setup)
        {
        }

        public override void InitRemoteUnit(ILocality setup)
        {
            Init(setup as IIPUnit);
        }

        private void Init(IIPUnit setup)
        {
            (DialupUnit as LocalityDialupUnitEthernet).Init(setup);
        }

        /// <summary>
        /// Forwards cancelling to the unit instead of inheriting the base no-op.
        /// </summary>
        public override void CancelConnection()
        {
            DialupUnit.CancelConnection();
        }
    }
}
