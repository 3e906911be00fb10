/*
 * Implements ILocalityVerificationHandler with no behaviour. Both events discard every handler
 * added or removed, so subscribers are never called. VerificationFailed and VerificationSuccess
 * ignore the locality passed to them.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification
{
    public class LocalityVerificationHandlerDummy : ILocalityVerificationHandler
    {
        public event Action<IPollerDriverFactory> LocalityChanging
        {
            add { }
            remove { }
        }
        public event Action<IPollerDriverFactory> LocalityChanged
        {
            add { }
            remove { }
        }

        public void VerificationFailed(ILocality locality)
        {
        }

        public void VerificationSuccess(ILocality locality)
        {
        }
    }
}
