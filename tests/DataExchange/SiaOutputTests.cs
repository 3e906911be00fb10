/*
 * Builds SIA frames with OutputCreatorSia from a NULL message made by
 * DriverSpecificFormatSia.Null, then checks them as text. The plain frame is compared character
 * for character. The encrypted frame is checked by decrypting its hex body with AES. The answer
 * matching is checked through IsInputAcknowledge and IsInputNotAcknowledge. Every case uses
 * account 0x1234 and one fixed UTC timestamp, and sequence 7 except where a mismatch is wanted, so
 * each expected frame depends only on the key and these values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter.Sia;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    // The SIA (DC-09) channel: the frame, checksum and encryption of the messages the alarm
    // receiver gets, and the recognition of its answers.
    public class SiaOutputTests
    {
        /// <summary>
        /// Fixed, so the expected frame text does not depend on the current time.
        /// </summary>
        private static readonly DateTime Timestamp = new DateTime(2021, 3, 3, 14, 5, 9, DateTimeKind.Utc);

        [Fact]
        public void NullMessageIsFramedWithChecksumLengthSequenceAndAccount()
        {
            // An empty key gives an unencrypted frame. Sequence 7 is written as the four digits
            // 0007 and account 0x1234 as #1234.
            var data = DriverSpecificFormatSia.Null(new ExportAccountSetupSia(0x1234, string.Empty, SiaEventOriginator.Exclude), Timestamp);

            // The length field 0029 is 41 characters: quoted NULL (6) + 0007 (4) + R0 (2) + L0 (2)
            // + #1234 (5) + [] (2) + the 20-character timestamp part.
            string output = new OutputCreatorSia(Encoding.ASCII).GetOutput(data, 7);

            // CRC-16 (0xA001, the DC-09 checksum) and the length of the text between them, in hex.
            Assert.Equal("\n636E0029\"NULL\"0007R0L0#1234[]_14:05:09,03-03-2021\r", output);
        }

        // The setup offers 128, 192 and 256 bit keys; the IV is one zero block whatever the key size.
        [Theory]
        [InlineData(16)]
        [InlineData(32)]
        public void EncryptedMessageCarriesAesCbcBlocksEndingInTheTimestamp(int keyBytes)
        {
            // The key text is the hex of the bytes 0, 1, 2 … keyBytes-1, for example 000102…0F for
            // 16 bytes; the decryptor below is given the same bytes as raw values.
            string key = string.Concat(Enumerable.Range(0, keyBytes).Select(i => i.ToString("X2")));
            var data = DriverSpecificFormatSia.Null(new ExportAccountSetupSia(0x1234, key, SiaEventOriginator.Exclude), Timestamp);

            string output = new OutputCreatorSia(Encoding.ASCII).GetOutput(data, 7);

            // The asterisk before NULL marks the encrypted frame, and the hex body starts right
            // after the opening bracket.
            const string head = "\"*NULL\"0007R0L0#1234[";
            int start = output.IndexOf(head, StringComparison.Ordinal) + head.Length;
            // Fails both when the head is missing (IndexOf gives -1, so start is head.Length - 1)
            // and when nothing stands before it, since the frame must open with LF, checksum and
            // length.
            Assert.True(start > head.Length);
            // Drops only the final character, the closing CR; the closing bracket and the
            // timestamp are inside the cipher text, so what remains is all hex digits.
            string hex = output.Substring(start, output.Length - 1 - start);
            byte[] cipher = Enumerable.Range(0, hex.Length / 2).Select(i => byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
            // Decryption runs without a padding mode, so the body must be whole 16-byte AES
            // blocks.
            Assert.Equal(0, cipher.Length % 16);

            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                aes.Key = Enumerable.Range(0, keyBytes).Select(i => (byte)i).ToArray();
                aes.IV = new byte[16];
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
                // Only the tail is checked, so whatever comes before the | in the first block does
                // not affect the result.
                Assert.EndsWith("|]_14:05:09,03-03-2021", Encoding.ASCII.GetString(plain));
            }
        }

        [Fact]
        public void AnswerIsAnAcknowledgeOnlyForTheSameSequenceAndAccount()
        {
            var data = DriverSpecificFormatSia.Null(new ExportAccountSetupSia(0x1234, string.Empty, SiaEventOriginator.Exclude), Timestamp);
            var creator = new OutputCreatorSia(Encoding.ASCII);

            // The answer must repeat the sent sequence 7 and account 1234; changing the sequence
            // to 8 or the account to 1235 makes it no acknowledge.
            Assert.True(creator.IsInputAcknowledge(data, 7, "\nABCD0014\"ACK\"0007R0L0#1234[]\r"));
            Assert.False(creator.IsInputAcknowledge(data, 8, "\nABCD0014\"ACK\"0007R0L0#1234[]\r"));
            Assert.False(creator.IsInputAcknowledge(data, 7, "\nABCD0014\"ACK\"0007R0L0#1235[]\r"));
            // A NAK is recognised without a sequence argument, here carrying sequence 0000 and
            // account 0, which match nothing that was sent.
            Assert.True(creator.IsInputNotAcknowledge(data, "\nABCD0014\"NAK\"0000R0L0#0[]\r"));
        }
    }
}
