/*
 * Records which CV72 version the poller is actually using once a locality has been verified. After
 * a successful verification, if the factory's current locality protocol is the v2 protocol class,
 * the inherited base-class helper is asked to set the locality to CV72V2. Any other protocol
 * leaves the locality as it is.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Verification
{
    public class LocalityVerificationHandlerCV72V1 : LocalityVerificationHandlerBase, ILocalityVerificationHandler
    {
        public LocalityVerificationHandlerCV72V1(PollerDriverFactory factory, IPollerObjects pollerObjects, IPollerObjectsFinder pollerObjectsFinder) : base(factory, pollerObjects, pollerObjectsFinder)
        {

        }

        public void VerificationSuccess(ILocality locality)
        {
            // The check compares exact runtime types, so a class derived from ProtocolCV72v2 would
            // not match and no version change would follow.
            if (m_Factory.GetLocalityProtocol().GetType() == typeof(ProtocolCV72v2))
            {
                ChangeCV72Version(locality, CV72Version.CV72V2);
            }
        }
    }
}
