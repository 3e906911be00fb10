/*
 * Picks the client pieces WCF uses to send a UsernameToken. A requirement whose TokenType was set
 * by UsernameTokenParameters gets a UsernameTokenProvider. The serializer's WS-Security version is
 * chosen from the specification list of the token version.
 */
using System.IdentityModel.Selectors;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Security;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// Gives WCF the provider and the serializer for UsernameTokens, built from the credentials'
    /// UsernameInfo; every other token is left to the standard manager.
    /// </summary>
    public class UsernameClientCredentialsSecurityTokenManager : ClientCredentialsSecurityTokenManager
    {
        /// <summary>
        /// Matched against the specification URIs of the token version; if present, tokens are
        /// written under WS-Security 1.1, else under 1.0.
        /// </summary>
        private const string WSSecurity11Namespace = "http://docs.oasis-open.org/wss/oasis-wss-wssecurity-secext-1.1.xsd";

        private readonly UsernameClientCredentials m_Credentials;

        public UsernameClientCredentialsSecurityTokenManager(UsernameClientCredentials credentials)
            : base(credentials)
        {
            m_Credentials = credentials;
        }

        public override SecurityTokenProvider CreateSecurityTokenProvider(SecurityTokenRequirement tokenRequirement)
        {
            // String equality on the profile URI;
            // UsernameTokenParameters.InitializeSecurityTokenRequirement sets exactly this value,
            // so its requirements take this branch.
            if (tokenRequirement.TokenType == UsernameToken.TokenType)
            {
                return new UsernameTokenProvider(m_Credentials.UsernameInfo);
            }

            return base.CreateSecurityTokenProvider(tokenRequirement);
        }

        public override SecurityTokenSerializer CreateSecurityTokenSerializer(SecurityTokenVersion version)
        {
            // Every version gets a UsernameTokenSerializer, and it passes non-UsernameToken tokens
            // on to WSSecurityTokenSerializer.
            return version.GetSecuritySpecifications().Contains(WSSecurity11Namespace)
                ? new UsernameTokenSerializer(SecurityVersion.WSSecurity11)
                : new UsernameTokenSerializer(SecurityVersion.WSSecurity10);
        }
    }
}
