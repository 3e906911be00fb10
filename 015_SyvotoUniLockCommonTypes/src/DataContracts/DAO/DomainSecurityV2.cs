/*
 * Holds one domain's security settings under object type SecurityV2: a network number, an access
 * code and an encryption key, plus the inherited OID. Every constructor runs Init, which resets
 * all four through Clear before anything is copied in from another instance or a live locality. A
 * key can also be replaced from a 72-digit hex string.
 */
using System;
using System.Linq;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.SharedLibrary.Logging;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    public class DomainSecurityV2 : DomainEncryptionAccessCode, ICloneable
    {
        public DomainSecurityV2() { Init(); }
        public DomainSecurityV2(DomainSecurityV2 other) : base(other)
        {
            // Init runs after the base copy, so ObjectType is forced to SecurityV2 and the values
            // are reset before the source's values are assigned.
            Init();
            if (other != null)
            {
                OID = other.OID;
                NetID = other.NetID;
                AccessCode = other.AccessCode;
                EncryptionKey = other.EncryptionKey;
            }
        }
        public DomainSecurityV2(LDLocality source) : this()
        {
            if (source != null)
            {
                OID = source.OID;
                // Only a Security that implements ISecurityV2 supplies NetID, access code and key.
                // Any other keeps the Clear defaults of 0, an empty string and a new
                // EncryptionKey, while OID is still taken from the locality.
                if (source.Security is ISecurityV2 security)
                {
                    NetID = security.NetID;
                    AccessCode = security.AccessCodeString;
                    EncryptionKey = security.EncryptionKey;
                }
            }
        }

        private void Init()
        {
            ObjectType = UniLockObjectType.SecurityV2;
            Clear();
        }

        public ushort NetID { get; set; }

        public IEncryptionKey EncryptionKey { get; set; }

        public void Clear()
        {
            OID = 0L;
            NetID = 0;
            AccessCode = string.Empty;
            EncryptionKey = new EncryptionKey();
        }

        public void SetEncryptionFromHexString(string hexRepresentation)
        {
            // Must be 72 hex chars (36 bytes)
            if (hexRepresentation.Length != 72)
                throw new ArgumentOutOfRangeException("hexRepresentation must be 72 chars long");

            var encryptionAsBytes = HexStringConverter.ToByteArray(hexRepresentation);

            // The 36 bytes are split in order: bytes 0–15 form the first argument, 16–31 the
            // second and 32–35 the last.
            EncryptionKey = new EncryptionKey(encryptionAsBytes.Take(16).ToArray(),
                encryptionAsBytes.Skip(16).Take(16).ToArray(),
                encryptionAsBytes.Skip(32).Take(4).ToArray());
        }

        public object Clone()
        {
            return new DomainSecurityV2(this);
        }
    }
}
