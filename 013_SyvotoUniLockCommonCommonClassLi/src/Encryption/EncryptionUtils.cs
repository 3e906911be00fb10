/*
 * Turns an encryption key string into display text: unencrypted, a key-size text, or the empty
 * resource text.
 */
using System.Collections.Generic;

using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.Encryption
{

    public class EncryptionUtils
    {
        /// <summary>
        /// Key sizes in bits that count as supported. When this is null, a non-empty key never gets
        /// a size text.
        /// </summary>
        private readonly List<uint> m_SupportedEncryptionKeySizes;

        public EncryptionUtils(List<uint> supportedEncryptionKeySizes = null)
        {
        	m_SupportedEncryptionKeySizes = supportedEncryptionKeySizes;
        }

        public string GetEncryptionDescription(string encryptionKey)
        {
            if (string.IsNullOrEmpty(encryptionKey))
                return UnilockResources.UNENCRYPTED;

            // Each hex digit holds 4 bits, so a 32-character key gives 128.
            var encryptionSize = (uint)encryptionKey.Length * 4;
                
			// A key of 30 characters (120 bits) with only 128 listed gets the empty text. The same
			// happens to a listed size that fails the hex check.
			if((m_SupportedEncryptionKeySizes != null) &&
			   m_SupportedEncryptionKeySizes.Contains(encryptionSize) && 
			   HexStringConverter.IsValid(encryptionKey))
			{	   
            	return string.Format(UnilockResources.ENCRYPTION_KEY_SIZE, encryptionSize);
			}
			
			return UnilockResources.EMPTY;
        }
    }
}
