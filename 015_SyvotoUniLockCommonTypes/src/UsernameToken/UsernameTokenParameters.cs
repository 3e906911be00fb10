/*
 * Describes the UsernameToken to WCF's security binding. InitializeSecurityTokenRequirement stamps
 * the profile's token type on the requirement, which both credentials token managers test before
 * handing out the UsernameToken provider or authenticator. The capability flags declare a keyless
 * token used only for client authentication.
 */
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.ServiceModel.Security.Tokens;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// Binding parameters that ask the credentials' token manager for a UsernameToken. The
    /// token has no key; it only authenticates the client.
    /// </summary>
    public class UsernameTokenParameters : SecurityTokenParameters
    {
        public UsernameTokenParameters()
        {
            // Derived keys need a key from the token, and UsernameToken has none.
            RequireDerivedKeys = false;
        }

        /// <summary>
        /// Used by CloneCore; the base copy carries every setting, as this class adds no fields.
        /// </summary>
        protected UsernameTokenParameters(UsernameTokenParameters other)
            : base(other)
        {
        }

        protected override SecurityTokenParameters CloneCore()
        {
            return new UsernameTokenParameters(this);
        }

        protected override bool HasAsymmetricKey => false;

        protected override bool SupportsClientAuthentication => true;

        protected override bool SupportsClientWindowsIdentity => false;

        protected override bool SupportsServerAuthentication => false;

        protected override SecurityKeyIdentifierClause CreateKeyIdentifierClause(SecurityToken token, SecurityTokenReferenceStyle referenceStyle)
        {
            // Only internal references, by the token's wsu:Id, are supported; other reference
            // styles get null.
            return referenceStyle == SecurityTokenReferenceStyle.Internal ? new LocalIdKeyIdentifierClause(token.Id) : null;
        }

        protected override void InitializeSecurityTokenRequirement(SecurityTokenRequirement requirement)
        {
            requirement.TokenType = UsernameToken.TokenType;
        }
    }
}
