/*
 * Builds framed text messages from account data and checks replies against them. GetOutput joins
 * token and sequence, receiver number, account prefix, account number and a bracketed
 * data-and-timestamp block, optionally encrypting that block as hex after random padding, and
 * wraps it with a CRC16, a length and line-control characters. The three IsInput methods recognise
 * acknowledge, not-acknowledge and unable-to-acknowledge replies by substring match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Crc;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter.Sia
{
    public class OutputCreatorSia
    {
        /// <summary>
        /// Bytes kept out of random padding so '[', ']' and '|' never appear in it; the '|' after
        /// the padding marks where it ends.
        /// </summary>
        private const byte SquareBracketsLeft = 0x5B;
        private const byte SquareBracketsRight = 0x5D;
        private const byte VerticalLine = 0x7C;
        private const int HexBase = 0x10;

        private const string AcknowledgeToken = "ACK";
        private const string NotAcknowledgeToken = "NAK";
        private const string UnableAcknowledgeToken = "DUH";

        private readonly Encoding m_Encoding;

        private readonly Random m_Random;

        private readonly List<byte> m_PaddingSource;

        public OutputCreatorSia(Encoding encoding)
        {
            m_Encoding = encoding;
            Guid id = Guid.NewGuid();
            // Seeding from a new GUID's hash gives each instance its own random sequence even when
            // several are created at once.
            m_Random = new Random(id.GetHashCode());
            m_PaddingSource = GetPaddingSource();
        }

        public string GetOutput(DriverSpecificFormatSia dataSia, uint sequenceNumber)
        {
            string contents = GetOutputContents(dataSia, sequenceNumber);
            byte[] bytes = m_Encoding.GetBytes(contents);
            ushort checksum = Crc16.ComputeChecksum(bytes);
            // Frame: LF, four hex digits of CRC16 over the encoded bytes, '0', at least three hex
            // digits of byte length, the contents, CR; e.g. 42 encoded bytes give length 02A.
            return $"\n{checksum:X4}0{bytes.Length:X3}{contents}\r";
        }

        public bool IsInputAcknowledge(DriverSpecificFormatSia dataSia, uint sequenceNumber, string input)
        {
            return IsInputOfType(
                FormatUtilSia.FormatTokenAndSequence(
                    UseEncryption(dataSia.AccountSetup.Encryption), AcknowledgeToken, sequenceNumber),
                FormatUtilSia.FormatAccountNumber(dataSia.AccountSetup.AccountNumber),
                input);
        }

        /// <summary>
        /// Not-acknowledge replies are matched with sequence 0 and account 0, whatever the data's
        /// account is.
        /// </summary>
        public bool IsInputNotAcknowledge(DriverSpecificFormatSia dataSia, string input)
        {
            return IsInputOfType(
                FormatUtilSia.FormatTokenAndSequence(
                    UseEncryption(dataSia.AccountSetup.Encryption), NotAcknowledgeToken, 0),
                FormatUtilSia.FormatAccountNumber(0),
                input);
        }

        public bool IsInputUnableAcknowledge(
            DriverSpecificFormatSia dataSia, uint sequenceNumber, string input)
        {
            return IsInputOfType(
                FormatUtilSia.FormatTokenAndSequence(
                    UseEncryption(dataSia.AccountSetup.Encryption), UnableAcknowledgeToken, sequenceNumber),
                FormatUtilSia.FormatAccountNumber(dataSia.AccountSetup.AccountNumber),
                input);
        }

        private static List<byte> GetPaddingSource()
        {
            var bytes = new List<byte>();
            for (var index = 0; index <= 0xFF; index++)
            {
                bytes.Add((byte)index);
            }

            // List.Remove drops the first match, leaving 253 of the 256 byte values.
            bytes.Remove(SquareBracketsLeft);
            bytes.Remove(SquareBracketsRight);
            bytes.Remove(VerticalLine);
            return bytes;
        }

        private string GetOutputContents(DriverSpecificFormatSia dataSia, uint sequenceNumber)
        {
            return
                FormatUtilSia.FormatTokenAndSequence(
                    UseEncryption(dataSia.AccountSetup.Encryption),
                    FormatUtilSia.GetIdToken(dataSia.Type), sequenceNumber) +
                dataSia.ReceiverNumber +
                dataSia.AccountPrefix +
                FormatUtilSia.FormatAccountNumber(dataSia.AccountSetup.AccountNumber) +
                GetEncryptableData(dataSia);
        }

        private string GetEncryptableData(DriverSpecificFormatSia dataSia)
        {
            string encryptableData = dataSia.Data + "]" +
                                     FormatUtilSia.FormatTimestamp(dataSia.Timestamp);

            // When no key is set the block is sent as plain text; otherwise only the '[' stays
            // plain and the hex ciphertext follows it.
            if (string.IsNullOrEmpty(dataSia.AccountSetup.Encryption?.Key))
            {
                return "[" + encryptableData;
            }
            else
            {
                return "[" + GetEncryptedData(dataSia.AccountSetup.Encryption, encryptableData);
            }
        }

        private string GetEncryptedData(EncryptionSetupSia encryptionSetup, string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }

            var bData = m_Encoding.GetBytes(data).ToList();

            // Padding plus the '|' byte brings the total to the next multiple of 16 above the data
            // length: for 20 data bytes the padding length is 12, giving 11 random bytes, '|' and
            // the data, 32 bytes in all; 16 data bytes also get 16.
            int paddingLength = GetPaddingLength(bData);
            IEnumerable<byte> padding = GetPadding(paddingLength);
            var bAll = new List<byte>();
            bAll.AddRange(padding);
            bAll.Add(VerticalLine);
            bAll.AddRange(bData);
            return HexStringConverter.ToHexString(EncryptionSia.EncryptData(encryptionSetup, bAll.ToArray()));
        }

        private static int GetPaddingLength(List<byte> bData)
        {
            return ((bData.Count / HexBase) + 1) * HexBase - bData.Count;
        }

        private IEnumerable<byte> GetPadding(int length)
        {
            var bPadding = new List<byte>();
            // One less than the requested length because the caller appends the '|' separator.
            for (var index = 0; index < length - 1; index++)
            {
                bPadding.Add(GetRandomValue(m_PaddingSource));
            }

            return bPadding;
        }

        private T GetRandomValue<T>(List<T> values)
        {
            // Random.Next(count) returns 0 to count-1, so any index is valid.
            return (T)values.ToArray().GetValue(m_Random.Next(values.Count));
        }

        private static bool UseEncryption(EncryptionSetupSia encryptionSetup)
        {
            // A null setup or empty key means no encryption, the same test GetEncryptableData
            // uses.
            return !string.IsNullOrEmpty(encryptionSetup?.Key);
        }

        private static bool IsInputOfType(string tokenAndSequence, string accountNumber, string input)
        {
            // Both parts only need to appear somewhere in the input, in any order; a null input
            // throws.
            if (!input.Contains(tokenAndSequence))
            {
                return false;
            }

            if (!input.Contains(accountNumber))
            {
                return false;
            }

            return true;
        }
    }
}
