/*
 * Takes the result of verifying a locality and raises events, passing the factory, when the
 * locality is changing and when it has changed.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification
{
    public interface ILocalityVerificationHandler
    {
        event Action<IPollerDriverFactory> LocalityChanging;
        event Action<IPollerDriverFactory> LocalityChanged;
        void VerificationFailed(ILocality locality);
        void VerificationSuccess(ILocality locality);

    }
}
