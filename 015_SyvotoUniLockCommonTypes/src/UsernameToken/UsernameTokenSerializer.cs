/*
 * Reads and writes the wsse:UsernameToken element and passes every other element or token to
 * WSSecurityTokenSerializer. Writing emits Username, a digest Password, the Base64 Nonce and
 * wsu:Created. Reading collects the same children in any order into the internal UsernameToken
 * constructor, keeping the sent digest for UsernameTokenAuthenticator to compare. Both credentials
 * token managers create it with the WS-Security version they choose.
 */
using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.ServiceModel.Security;
using System.Xml;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// Writes a UsernameToken as the WS-Security UsernameToken profile's element with a digest
    /// password, nonce and creation time; other tokens are written as the standard serializer does.
    /// </summary>
    public class UsernameTokenSerializer : WSSecurityTokenSerializer
    {
        /// <summary>
        /// The profile 1.0 elements use this namespace whatever SecurityVersion the base serializer
        /// was built with.
        /// </summary>
        private const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string PasswordDigestType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest";
        private const string Base64BinaryType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";

        public UsernameTokenSerializer(SecurityVersion securityVersion)
            : base(securityVersion)
        {
        }

        protected override bool CanReadTokenCore(XmlReader reader)
        {
            // Checked before the base, so UsernameToken elements reach the custom reader first.
            return reader.IsStartElement("UsernameToken", WsseNamespace) || base.CanReadTokenCore(reader);
        }

        protected override SecurityToken ReadTokenCore(XmlReader reader, SecurityTokenResolver tokenResolver)
        {
            if (!reader.IsStartElement("UsernameToken", WsseNamespace))
            {
                return base.ReadTokenCore(reader, tokenResolver);
            }

            // Read before ReadStartElement moves past the attributes. A missing Id gives null, and
            // the token then keeps its own generated uuid Id.
            string id = reader.GetAttribute("Id", WsuNamespace);
            string username = null, passwordDigest = null, created = null;
            // Empty rather than null, so GetPasswordDigest can still copy it when no Nonce element
            // arrives.
            byte[] nonce = new byte[0];
            reader.ReadStartElement();
            // Ends at the closing UsernameToken tag. Each branch consumes one whole child, and
            // Skip passes over unknown ones with their content, so the loop always advances.
            while (reader.IsStartElement())
            {
                // Children match by local name and namespace: Created is in wsu, the rest in wsse.
                // A repeated child overwrites the earlier value, and a Nonce that is not valid
                // Base64 makes Convert.FromBase64String throw.
                if (reader.IsStartElement("Username", WsseNamespace))
                    username = reader.ReadElementString();
                else if (reader.IsStartElement("Password", WsseNamespace))
                    passwordDigest = reader.ReadElementString();
                else if (reader.IsStartElement("Nonce", WsseNamespace))
                    nonce = Convert.FromBase64String(reader.ReadElementString());
                else if (reader.IsStartElement("Created", WsuNamespace))
                    created = reader.ReadElementString();
                else
                    reader.Skip();
            }
            // Consumes the end tag so the reader is left after the token for the caller.
            reader.ReadEndElement();

            // Username and digest stay null if their elements were absent; they are not checked
            // here.
            return new UsernameToken(id, username, passwordDigest, nonce, created);
        }

        protected override bool CanWriteTokenCore(SecurityToken token)
        {
            return token is UsernameToken || base.CanWriteTokenCore(token);
        }

        protected override void WriteTokenCore(XmlWriter writer, SecurityToken token)
        {
            UsernameToken usernameToken = token as UsernameToken;
            // Other token types go to the base writer, matching CanWriteTokenCore.
            if (usernameToken == null)
            {
                base.WriteTokenCore(writer, token);
                return;
            }

            writer.WriteStartElement("wsse", "UsernameToken", WsseNamespace);
            // This wsu:Id is what the LocalIdKeyIdentifierClause from UsernameTokenParameters
            // refers to.
            writer.WriteAttributeString("wsu", "Id", WsuNamespace, token.Id);

            writer.WriteElementString("wsse", "Username", WsseNamespace, usernameToken.UsernameInfo.Username);

            writer.WriteStartElement("wsse", "Password", WsseNamespace);
            writer.WriteAttributeString("Type", PasswordDigestType);
            // For a token built from UsernameInfo, this computes the digest now from the stored
            // password; only the digest is written, not the password.
            writer.WriteString(usernameToken.PasswordDigest);
            writer.WriteEndElement();

            writer.WriteStartElement("wsse", "Nonce", WsseNamespace);
            writer.WriteAttributeString("EncodingType", Base64BinaryType);
            writer.WriteString(Convert.ToBase64String(usernameToken.Nonce));
            writer.WriteEndElement();

            // Written exactly as hashed: the receiver rebuilds the digest from these characters,
            // so reformatting the string would make validation fail.
            writer.WriteElementString("wsu", "Created", WsuNamespace, usernameToken.Created);

            writer.WriteEndElement();
            writer.Flush();
        }
    }
}
