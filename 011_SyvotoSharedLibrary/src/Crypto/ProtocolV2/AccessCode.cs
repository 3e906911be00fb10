/*
 * Wraps an access-code string and derives a key and an ID from it by hashing the string with a
 * SHA1 helper and parsing two of the helper's hex outputs into bytes. Equality, hash code and
 * cloning all go through the original string, so two instances built from the same text are equal
 * and Clone recomputes the derived bytes. A null or empty string gives an instance with HasValue
 * false, an empty string, a 16-byte key and a 4-byte ID.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Helper;

namespace Syvoto.SharedLibrary.Crypto.ProtocolV2
{
    public class AccessCode : IAccessCode, IEquatable<IAccessCode>
    {
        #region Fields

        private string m_AccessCodeAsString;
        private readonly bool m_HasValue;

        #endregion

        #region Ctor

        public AccessCode(string accessCodeAsString)
        {
            // Any exception while hashing or parsing is swallowed; m_HasValue then stays false,
            // and AccessKey or ID may be left null.
            try
            {
                m_HasValue = false;

                if (string.IsNullOrEmpty(accessCodeAsString))
                {
                    Clear();
                    return;
                }

                // Stored before hashing because CalcHash reads this field.
                m_AccessCodeAsString = accessCodeAsString;
                AccessKey = GetAccessKey();
                ID = GetID();

                m_HasValue = true;
            }
            catch (Exception)
            {
            }
        }

        private void Clear()
        {
            m_AccessCodeAsString = string.Empty;
            AccessKey = new byte[16];
            ID = new byte[4];
        }

        #endregion

        #region IAccessCode

        public byte[] ID { get; private set; }

        public byte[] AccessKey { get; private set; }


        /// <summary>
        /// Compares the stored strings with ordinal, case-sensitive equality, so "ab" and "AB"
        /// differ and two empty codes are equal.
        /// </summary>
        public bool Equals(IAccessCode other)
        {
            if (other == null)
            {
                return false;
            }

            return ToString() == other.ToString();
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return m_AccessCodeAsString;
        }

        #endregion

        #region IAccessCode

        public bool HasValue()
        {
            return m_HasValue;
        }

        public IAccessCode Clone()
        {
            return new AccessCode(ToString());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parses the pairs at even offsets, so "0A1F" gives {0x0A, 0x1F}; with an odd length the
        /// last Substring throws, which the constructor catches.
        /// </summary>
        private static byte[] HexStringToByteAray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        /// <summary>
        /// Each call runs CalcHash, so the constructor hashes the string twice, once for the key
        /// and once for the ID.
        /// </summary>
        private byte[] GetID()
        {
            return HexStringToByteAray(CalcHash().AccessKeyIDString);
        }

        private byte[] GetAccessKey()
        {
            return HexStringToByteAray(CalcHash().AccessKeyString);
        }

        private UnilockSHA1 CalcHash()
        {
            var hasher = new UnilockSHA1();
            hasher.HashString(m_AccessCodeAsString);
            return hasher;
        }


        public static implicit operator string(AccessCode accessCodeAsString)
        {
            return "";
        }


        /// <summary>
        /// Lets a string be used where an AccessCode is expected, running the full hashing
        /// constructor.
        /// </summary>
        public static implicit operator AccessCode(string accessCodeAsString)
        {
            return new AccessCode(accessCodeAsString);
        }

        #endregion



        #region "Comparison operators"

        public static bool operator ==(AccessCode code1, AccessCode code2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(code1, code2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)code1 == null) || ((object)code2 == null))
            {
                return false;
            }

            return code1.Equals(code2);
        }

        public static bool operator !=(AccessCode code1, AccessCode code2)
        {
            return !(code1 == code2);
        }

        public override bool Equals(object obj)
        {
            var accessCode = obj as AccessCode;
            return accessCode != null && Equals(accessCode);
        }

        /// <summary>
        /// Uses the same string as Equals, so equal codes hash equally; both constructor paths set
        /// the string before anything can throw, so it is never null here.
        /// </summary>
        public override int GetHashCode()
        {
            return m_AccessCodeAsString.GetHashCode();
        }

        #endregion
    }


}
