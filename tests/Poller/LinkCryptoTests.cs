using System;
using System.Linq;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Xunit;

namespace UniLock.Tests.Poller
{
    public class LinkCryptoTests
    {
        [Fact]
        public void RabbitKeystreamMatchesPublishedVectorAndDecryptsBack()
        {
            // eSTREAM set 6 vector 0 (RFC 4503 byte order as stored in memory).
            byte[] key = HexStringConverter.ToByteArray("0053A6F94C9FF24598EB3E91E4378ADD");
            byte[] iv = HexStringConverter.ToByteArray("0D74DB42A91077DE");
            var data = new byte[48];

            var rabbit = new Rabbit();
            rabbit.Setup_Key(key);
            rabbit.Setup_IV(iv, 0);
            rabbit.Cipher_Data(ref data, 0, data.Length);

            Assert.Equal("75D186D6BC6905C64F1B2DFDD51F7BFCD74F926E6976CD0A9B1A3AE9DD8CB43FF5CD60F2541FF7F22C5C70CE07613989",
                HexStringConverter.ToHexString(data).ToUpperInvariant());

            var back = new Rabbit();
            back.Setup_Key(key);
            back.Setup_IV(iv, 0);
            back.Cipher_Data(ref data, 0, 21);
            Assert.True(data.Take(21).All(b => b == 0));
        }

        [Fact]
        public void RabbitWithoutIvMatchesRfcVector()
        {
            // RFC 4503 A.1, zero key: S[0] = B1 57 54 F0 ... 4A F7 02, written most significant
            // byte first, so the keystream in memory order is its reverse.
            var data = new byte[16];
            var rabbit = new Rabbit();
            rabbit.Setup_Key(new byte[16]);
            rabbit.Cipher_Data(ref data, 0, data.Length);

            Assert.Equal("02F74A1C26456BF5ECD6A536F05457B1", HexStringConverter.ToHexString(data).ToUpperInvariant());
        }

        [Fact]
        public void SipHashMatchesReferenceVector()
        {
            // SipHash-2-4 paper, appendix A: key 00..0F, message 00..0E gives 0xa129ca6149be45e5.
            byte[] key = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
            byte[] message = Enumerable.Range(0, 15).Select(i => (byte)i).ToArray();

            using (var sipHash = new SipHash(key))
            {
                Assert.Equal(BitConverter.GetBytes(0xa129ca6149be45e5UL), sipHash.ComputeHash(message));
            }
        }
    }
}
