/*
 * Mirrors the CV72V1 handler in the other direction. After a locality verifies successfully, if
 * the factory currently supplies the v1 locality protocol, the locality is switched to CV72V1
 * through the shared base-class helper. With any other protocol the call does nothing.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Verification
{
    public class LocalityVerificationHandlerCV72V2 : LocalityVerificationHandlerBase,ILocalityVerificationHandler
    {
        public LocalityVerificationHandlerCV72V2(IPollerDriverFactory factory, IPollerObjects pollerObjects, IPollerObjectsFinder pollerObjectsFinder) : base(factory, pollerObjects, pollerObjectsFinder)
        {

        }

        public void VerificationSuccess(ILocality locality)
        {
            // Exact type equality is used, so only ProtocolCV72v1 itself triggers the version
            // change, not a type derived from it.
            if (m_Factory.GetLocalityProtocol().GetType() == typeof(ProtocolCV72v1))
            {
                ChangeCV72Version(locality, CV72Version.CV72V1);
            }
        }
    }
}
