/*
 * Picks the service pieces WCF uses to accept a UsernameToken. Requirements of the profile's token
 * type get a UsernameTokenAuthenticator that checks digests through the credentials' Validator.
 * Every token version gets a UsernameTokenSerializer, which reads the received element into a
 * UsernameToken before the authenticator sees it.
 */
using System.IdentityModel.Selectors;
using System.Linq;
using System.ServiceModel.Security;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// Gives WCF the authenticator and the serializer for received UsernameTokens; every other
    /// token is left to the standard manager.
    /// </summary>
    public class UsernameServiceCredentialsSecurityTokenManager : ServiceCredentialsSecurityTokenManager
    {
        private const string WSSecurity11Namespace = "http://docs.oasis-open.org/wss/oasis-wss-wssecurity-secext-1.1.xsd";

        private readonly UsernameServiceCredentials m_Credentials;

        public UsernameServiceCredentialsSecurityTokenManager(UsernameServiceCredentials credentials)
            : base(credentials)
        {
            m_Credentials = credentials;
        }

        public override SecurityTokenAuthenticator CreateSecurityTokenAuthenticator(SecurityTokenRequirement tokenRequirement,
                                                                                   out SecurityTokenResolver outOfBandTokenResolver)
        {
            if (tokenRequirement.TokenType == UsernameToken.TokenType)
            {
                // No out-of-band resolver is supplied, since the token has no key for other
                // message parts to refer to.
                outOfBandTokenResolver = null;
                // Validator is handed over as it is and is not checked for null here; each
                // validation calls its GetPassword.
                return new UsernameTokenAuthenticator(m_Credentials.Validator);
            }

            return base.CreateSecurityTokenAuthenticator(tokenRequirement, out outOfBandTokenResolver);
        }

        public override SecurityTokenSerializer CreateSecurityTokenSerializer(SecurityTokenVersion version)
        {
            // Same rule as the client manager: WS-Security 1.1 when the version lists the 1.1
            // namespace, otherwise 1.0.
            return version.GetSecuritySpecifications().Contains(WSSecurity11Namespace)
                ? new UsernameTokenSerializer(SecurityVersion.WSSecurity11)
                : new UsernameTokenSerializer(SecurityVersion.WSSecurity10);
        }
    }
}
