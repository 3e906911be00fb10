/*
 * Chooses the live-data wrapper from the setup's security: no security gives the plain class,
 * ISecurityV2 gives the protocol v2 class, and any other security gives the encrypted class.
 */
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData
{
    public static class LocalityConnectionLiveDataFactory
    {
        public static ILocalityConnectionLiveData Create(ILocalityConnectionSetup connectionSetup)
        {
            if (connectionSetup.Security == null)
            {
                // Don't wrap it up with security layer
                return new LocalityConnectionLiveData(connectionSetup);
            }

            if (connectionSetup.Security is ISecurityV2)
            {
                return new LocalityConnectionLiveDataProtocolV2(connectionSetup);
            }

            // Reached for any security object that is not ISecurityV2.
            return new LocalityConnectionLiveDataEncrypted(connectionSetup);
        }
    }
}
