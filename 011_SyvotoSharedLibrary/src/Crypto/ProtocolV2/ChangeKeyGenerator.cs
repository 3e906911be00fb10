/*
 * Produces 64-bit change keys from System.Random and byte arrays from the cryptographic generator.
 * The static overloads differ in where the Random comes from: a new one each call, one seeded by
 * the caller, or one passed in. The instance method uses a single Random held for the object's
 * lifetime, so its successive calls continue one sequence.
 */
using System;
using System.Security.Cryptography;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.SharedLibrary.Crypto.ProtocolV2
{
	/// <summary>
	/// Random generator
	/// </summary>
    public class ChangeKeyGenerator :  IChangeKeyGenerator
    {
        private readonly Random m_Random;

        public ChangeKeyGenerator()
        {
            m_Random = new Random();
        }

        public static  ulong  NextChangeKey()
        {
            // Each call creates a fresh Random, so calls close together can share a seed and
            // return the same key.
            DebugInfo.AddMethodInfo("Warning: If NextChangeKey is called twice within a short time, it may return the same number. NextChangeKey(int seed) is preferred.");
            var rnd = new Random();
            byte[] b = new byte[8];
            rnd.NextBytes(b);
            return BitConverter.ToUInt64(b, 0);
        }

        public static ulong NextChangeKey(int seed)
        {
            // The same seed always produces the same key.
            var rnd = new Random(seed);
            byte[] b = new byte[8];
            rnd.NextBytes(b);
            return BitConverter.ToUInt64(b, 0);
        }

        public static ulong NextChangeKey(Random rnd)
        {
            if (rnd != null)
            {
                byte[] b = new byte[8];
                rnd.NextBytes(b);
                return BitConverter.ToUInt64(b, 0);
            }
            // A null generator falls back to the unseeded overload, which also logs the warning.
            return NextChangeKey();
        }

        public ulong NextChangeKeyInstance()
        {
            return NextChangeKey(m_Random);
        }

        public byte[] NextRandomBytes(int numberOfBytes)
        {
            // A count of 0 gives an empty array; a negative count throws when the array is
            // allocated.
            var randomBytes = new byte[numberOfBytes];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            return randomBytes;
        }
    }
}
