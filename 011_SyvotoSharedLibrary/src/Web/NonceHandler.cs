/*
 * Issues random hex nonces and remembers, for each nonce, when it was issued and which nonce
 * counts have been presented. IsValid parses the count as hex, refuses repeated counts and then
 * judges age. One lock serializes issuing and checking. Old entries are purged only when a new
 * nonce is issued.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;

namespace Syvoto.SharedLibrary.Web
{
    public enum NonceCheckResult
    {
        Valid,
        Stale,
        UnknownNonce,
        CounterUsed,
        Invalid
    }

    public interface INonceHandler
    {
        string GetNewNonce();

        NonceCheckResult IsValid(string nonce, string nonceCount);
    }

    /// <summary>
    /// Hands out Digest nonces and checks them: a nonce older than its lifetime is stale (it is
    /// forgotten after twice that), and each nonce count may be used once (replays are refused).
    /// </summary>
    public class NonceHandler : INonceHandler
    {
        private readonly TimeSpan m_Lifetime;
        /// <summary>
        /// Key is the nonce text; the value holds its UTC issue time and the counts already
        /// presented.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<DateTime, HashSet<long>>> m_Nonces = new Dictionary<string, KeyValuePair<DateTime, HashSet<long>>>();
        private readonly object m_Lock = new object();

        public NonceHandler(TimeSpan lifetime)
        {
            m_Lifetime = lifetime;
        }

        public string GetNewNonce()
        {
            byte[] bytes = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }

            // 16 random bytes become 32 lowercase hex characters.
            string nonce = string.Concat(bytes.Select(b => b.ToString("x2")));
            lock (m_Lock)
            {
                DateTime now = DateTime.UtcNow;
                // Drops entries older than twice the lifetime: with a 5-minute lifetime, a nonce
                // issued 11 minutes earlier is removed, and later checks of it give UnknownNonce.
                foreach (string old in m_Nonces.Where(n => now - n.Value.Key > m_Lifetime + m_Lifetime).Select(n => n.Key).ToList())
                {
                    m_Nonces.Remove(old);
                }

                m_Nonces[nonce] = new KeyValuePair<DateTime, HashSet<long>>(now, new HashSet<long>());
            }

            return nonce;
        }

        public NonceCheckResult IsValid(string nonce, string nonceCount)
        {
            // The count is hexadecimal, so "00000001" is 1 and "0000000a" is 10; a null or non-hex
            // count gives Invalid.
            if (string.IsNullOrEmpty(nonce) ||
                !long.TryParse(nonceCount, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long count))
            {
                return NonceCheckResult.Invalid;
            }

            lock (m_Lock)
            {
                if (!m_Nonces.TryGetValue(nonce, out KeyValuePair<DateTime, HashSet<long>> entry))
                {
                    return NonceCheckResult.UnknownNonce;
                }

                // The count is recorded before the age check, so even a Stale result uses it up.
                if (!entry.Value.Add(count))
                {
                    return NonceCheckResult.CounterUsed;
                }

                // With a 5-minute lifetime, a check 6 minutes after issue gives Stale.
                return DateTime.UtcNow - entry.Key > m_Lifetime ? NonceCheckResult.Stale : NonceCheckResult.Valid;
            }
        }
    }
}
