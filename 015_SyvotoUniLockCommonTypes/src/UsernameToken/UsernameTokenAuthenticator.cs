/*
 * Checks a received UsernameToken by recomputing its digest. The password comes from the
 * UsernamePasswordProvider and is hashed with the token's own nonce and Created string. The result
 * must equal the digest read from the message. Success yields one authorization policy that holds
 * a name claim.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// Accepts a received UsernameToken when its digest matches the one the provider's password
    /// gives; the token's user name becomes the caller's name claim.
    /// </summary>
    public class UsernameTokenAuthenticator : SecurityTokenAuthenticator
    {
        private readonly UsernamePasswordProvider m_PasswordProvider;

        public UsernameTokenAuthenticator(UsernamePasswordProvider passwordProvider)
        {
            m_PasswordProvider = passwordProvider;
        }

        protected override bool CanValidateTokenCore(SecurityToken token)
        {
            return token is UsernameToken;
        }

        protected override ReadOnlyCollection<IAuthorizationPolicy> ValidateTokenCore(SecurityToken token)
        {
            UsernameToken usernameToken = (UsernameToken)token;
            string username = usernameToken.UsernameInfo.Username;
            // A null return marks an unknown user and fails just as a wrong password does, with
            // the same message, so the two cases look alike to the caller.
            string password = m_PasswordProvider.GetPassword(username);
            // For a received token, PasswordDigest is the sent digest. Nonce N, Created C and
            // stored password p must give Base64(SHA1(N+C+p)) equal to it.
            if (password == null || usernameToken.GetPasswordDigest(password) != usernameToken.PasswordDigest)
            {
                throw new SecurityTokenValidationException("Invalid user name or password");
            }

            // Issued by ClaimSet.System, the set holds only the user name claim.
            ClaimSet claims = new DefaultClaimSet(ClaimSet.System, new List<Claim> { Claim.CreateNameClaim(username) });
            return new List<IAuthorizationPolicy> { new UserNameTokenAuthorizationPolicy(claims) }.AsReadOnly();
        }
    }
}
