/*
 * Transparent serial connection. Its RS232 dialup unit uses the behavior given by the caller and
 * takes its port settings from Init, and it opens on Open.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    using Driver;
    using DialupUnit;
    using CommonClassLib;
    using Driver.Behavior;
    using Types.DataContracts.Enums;
    using Types.LiveDataTypes.Connection;
    using Types.LiveDataTypes.Locality;

    public class LocalityConnectionTransparentRS232 : LocalityConnectionTransparent
    {
        public LocalityConnectionTransparentRS232(ILocalityBehaviorRS232 behavior)
        {
            DialupUnit = new LocalityDialupUnitRS232(behavior);
            IsConnectionBusy = false;
        }

        public override LocalityConnectionMethod ConnectionMethod
        {
            get { return LocalityConnectionMethod.RS232; }
        }

        /// <summary>
        /// A setup that is not an LDLocalityConnectionSetupRS232 reaches the unit as null through
        /// the as cast.
        /// </summary>
        public override void Init(ILocalityConnectionSetup setup)
        {
            (DialupUnit as LocalityDialupUnitRS232).Init(setup as LDLocalityConnectionSetupRS232);
        }

        public override void Open()
        {
            DialupUnit.Open();
        }

        /// <summary>
        /// These empty overrides replace the transparent base, so ConnectRemoteUnit no longer opens
        /// the unit; opening happens only in Open.
        /// </summary>
        public override void InitRemoteUnit(ILocality setup)
        {
        }

        public override void ConnectRemoteUnit(ILocality remoteUnit)
        {
        }
    }
}
