/*
 * AES helpers where the cipher mode, padding and hex-encoded key come from the setup object, and
 * both directions build the same IV through GetInitializationVector, so data from EncryptData can
 * be read back by DecryptData with the same setup.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Syvoto.SharedLibrary.Conversion;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter.Sia
{
    public static class EncryptionSia
    {
        public static byte[] EncryptData(EncryptionSetupSia encryptionSetup, byte[] plainData)
        {
            byte[] ret;

            using (var myAes = new AesCryptoServiceProvider())
            {
                myAes.Mode = encryptionSetup.Mode;
                myAes.Padding = encryptionSetup.Padding;

                // The hex key must decode to 16, 24 or 32 bytes, as AES requires; other lengths
                // make CreateEncryptor throw.
                var key = HexStringConverter.ToByteArray(encryptionSetup.Key);
                // AES has a 128-bit block, so the IV is 16 bytes.
                var iv = GetInitializationVector(myAes.BlockSize / 8);

                using (var msEncrypt = new MemoryStream())
                {
                    using (var encryptor = myAes.CreateEncryptor(key, iv))
                    {
                        // The CryptoStream must be disposed before ToArray so the final block is
                        // flushed; ToArray still works on the closed MemoryStream.
                        using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            // Write all data to the stream.
                            csEncrypt.Write(plainData, 0, plainData.Length);
                        }
                    }

                    ret = msEncrypt.ToArray();
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns text rather than bytes: the decrypted bytes are read with StreamReader's default
        /// encoding detection.
        /// </summary>
        public static string DecryptData(EncryptionSetupSia encryptionSetup, byte[] encryptedData)
        {
            string ret;

            using (var myAes = new AesCryptoServiceProvider())
            {
                myAes.Mode = encryptionSetup.Mode;
                myAes.Padding = encryptionSetup.Padding;

                myAes.Key = HexStringConverter.ToByteArray(encryptionSetup.Key);
                myAes.IV = GetInitializationVector(myAes.BlockSize / 8);

                // Create a memory stream with the encrypted bytes to decrypt from.
                using (var msDecrypt = new MemoryStream(encryptedData))
                {
                    using (var decryptor = myAes.CreateDecryptor(myAes.Key, myAes.IV))
                    {
                        // Create crypto stream
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            // Read crypto stream
                            using (var srDecrypt = new StreamReader(csDecrypt))
                            {
                                ret = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds a byte array of the given length with every byte 0, e.g. 16 bytes for AES.
        /// </summary>
        private static byte[] GetInitializationVector(int length)
        {
            var iv = new List<byte>();

            for (var index = 0; index < length; index++)
            {
                iv.Add(0);
            }

            return iv.ToArray();
        }
    }
}
