/*
 * Holds the protocol-V2 security data: an encryption key, an access code and a network ID. The
 * default constructor and Clear give an empty key, an access code with HasValue false and NetID 0.
 * The string overloads build a new AccessCode, which hashes the text, while the interface overload
 * uses each argument's Clone.
 */
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.SharedLibrary.Crypto.ProtocolV2
{
    public class SecurityV2Data : ISecurityV2Data
    {
        public SecurityV2Data()
        {
            Clear();
        }

        public SecurityV2Data(IEncryptionKey encryptionKey, string accessCode, ushort netID)
        {
            EncryptionKey = new EncryptionKey(encryptionKey);
            AccessCode = new AccessCode(accessCode);
            NetID = netID;
        }

        public SecurityV2Data(IEncryptionKey encryptionKey, IAccessCode accessCode, ushort netID)
        {
            // Null arguments throw here because Clone is called on them.
            EncryptionKey = encryptionKey.Clone();
            AccessCode = accessCode.Clone();
            NetID = netID;
        }

        #region Properties

        public IEncryptionKey EncryptionKey { get; set; }
        public IAccessCode AccessCode { get; set; }
        public ushort NetID { get; set; }

        #endregion

        #region Methods

        public void Clear()
        {
            EncryptionKey = new EncryptionKey();
            AccessCode = new AccessCode(string.Empty);
            NetID = 0;
        }

        /// <summary>
        /// Replaces all three values the same way as the matching constructor.
        /// </summary>
        public void Fill(IEncryptionKey encryptionKey, string accessCode, ushort netID)
        {
            EncryptionKey = new EncryptionKey(encryptionKey);
            AccessCode = new AccessCode(accessCode);
            NetID = netID;
        }

        #endregion
    }

   
}
