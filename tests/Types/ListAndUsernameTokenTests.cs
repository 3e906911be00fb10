/*
 * Checks two things. An event list raises Added and Removed, with each item as the sender, only
 * when the call's flag is true. A username token serialized for WS-Security 1.0 carries the user
 * name, a nonce, a creation time shifted by the user's offset and a password digest. The token
 * authenticator accepts a read-back token only when the password provider gives the same password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel.Security;
using System.Text;
using System.Xml;
using Syvoto.SharedLibrary.Collections;
using Syvoto.UniLock.Common.Types.UsernameToken;
using Xunit;

namespace UniLock.Tests.Types
{
    public class ListAndUsernameTokenTests
    {
        [Fact]
        public void ControlPointListReportsEachItemToThePoller()
        {
            // The poller registers and drops what it gets as the sender, one item at a time.
            var list = new ListWithEvents<string> { "a" };
            var added = new List<object>();
            var removed = new List<object>();
            // The handlers keep the sender, which is the item itself.
            list.Added += (sender, e) => added.Add(sender);
            list.Removed += (sender, e) => removed.Add(sender);

            list.Clear(true);
            list.AddRange(new[] { "b", "c" }, true);
            // With false, neither d's addition nor the final clear of b, c and d raises an event,
            // though the list still ends empty.
            list.AddRange(new[] { "d" }, false);
            list.Clear(false);

            Assert.Equal(new object[] { "a" }, removed);
            Assert.Equal(new object[] { "b", "c" }, added);
            Assert.Empty(list);
        }

        [Fact]
        public void UsernameTokenCarriesThePasswordAsDigestOfNonceCreatedAndPassword()
        {
            // A one-hour offset moves the token's Created time about an hour ahead of now, which
            // is checked below.
            var token = new UsernameToken(new UsernameInfo("admin", "secret") { Offset = TimeSpan.FromHours(1) });
            var xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml))
            {
                new UsernameTokenSerializer(SecurityVersion.WSSecurity10).WriteToken(writer, token);
            }

            var doc = new XmlDocument();
            doc.LoadXml(xml.ToString());
            // Each looked-up element must occur exactly once in the token.
            string Text(string name) => doc.GetElementsByTagName(name).Cast<XmlElement>().Single().InnerText;
            byte[] nonce = Convert.FromBase64String(Text("wsse:Nonce"));
            string created = Text("wsu:Created");
            // The digest input is the raw nonce bytes followed by the UTF-8 bytes of Created and
            // the password joined. The expected password is the Base64 SHA-1 of that input, the
            // WS-Security password digest.
            byte[] input = nonce.Concat(Encoding.UTF8.GetBytes(created + "secret")).ToArray();

            Assert.Equal("admin", Text("wsse:Username"));
            Assert.Equal(Convert.ToBase64String(SHA1.Create().ComputeHash(input)), Text("wsse:Password"));
            Assert.InRange(DateTime.Parse(created).ToUniversalTime() - DateTime.UtcNow, TimeSpan.FromMinutes(59), TimeSpan.FromMinutes(61));
        }

        [Fact]
        public void ServiceAcceptsAReceivedTokenOnlyWithTheUsersPassword()
        {
            var xml = new StringBuilder();
            var serializer = new UsernameTokenSerializer(SecurityVersion.WSSecurity10);
            using (XmlWriter writer = XmlWriter.Create(xml))
            {
                serializer.WriteToken(writer, new UsernameToken(new UsernameInfo("admin", "secret")));
            }

            // Each call parses the same written XML again, so each authenticator gets its own
            // token.
            System.IdentityModel.Tokens.SecurityToken Received()
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString())))
                {
                    return serializer.ReadToken(reader, null);
                }
            }

            // The matching password yields a single result; a different one makes validation
            // throw.
            Assert.Single(new UsernameTokenAuthenticator(new Passwords("secret")).ValidateToken(Received()));
            Assert.Throws<System.IdentityModel.Tokens.SecurityTokenValidationException>(
                () => new UsernameTokenAuthenticator(new Passwords("other")).ValidateToken(Received()));
        }

        private class Passwords : UsernamePasswordProvider
        {
            private readonly string m_Password;

            public Passwords(string password)
            {
                m_Password = password;
            }

            /// <summary>
            /// Only the "admin" user has a password; any other name gets null.
            /// </summary>
            public override string GetPassword(string username)
            {
                return username == "admin" ? m_Password : null;
            }
        }
    }
}
