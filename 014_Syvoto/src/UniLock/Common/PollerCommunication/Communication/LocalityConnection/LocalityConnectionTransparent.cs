/*
 * Base for transparent connections that defers opening the dialup unit to ConnectRemoteUnit and
 * makes Open do nothing.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    using Types.LiveDataTypes.Locality;

    public abstract class LocalityConnectionTransparent : LocalityConnectionBase
    {
        public override void ConnectRemoteUnit(ILocality remoteUnit)
        {
            DialupUnit.Open();
        }

        public override void Open()
        {
        }
    }
}
