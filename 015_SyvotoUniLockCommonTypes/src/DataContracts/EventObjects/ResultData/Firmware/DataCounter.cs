namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;

	using Syvoto.SharedLibrary.Interfaces;

	/// <summary>
	///     Represents a counter with a value up to 48 bits.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class DataCounter : ICopyable<DataCounter>
	{
		public DataCounter()
		{
		}

		public DataCounter(ulong value)
		{
			Value = value;
		}

		/// <summary>
		/// Gets or sets a value of the object.
		/// </summary>
		[DataMember]
		public ulong Value { get; set; }

		/// <summary>
		///     Copies from source.
		/// </summary>
		/// <param name="source">The source.</param>
		public void CopyFrom(DataCounter source)
		{
			if (source != null)
			{
				Value = source.Value;
			}
		}

		/// <summary>
		/// Sets the counter from byte array.
		/// </summary>
		/// <param name="newValue">The new value.</param>
		/// <param name="littleEndian">if set to <c>true</c> the data in the byte array.</param>
		public void SetFromArray(byte[] newValue, bool littleEndian = false)
		{
			// Inputs of up to 8 bytes fit in a ulong; a longer array sets Value to ulong.MaxValue
			// instead of throwing. A null array throws here.
			if (newValue.Length <= 8)
			{
				// Big-endian input is reversed into the low bytes, so { 0x01, 0x02 } read
				// big-endian gives 0x0201 in the buffer and a Value of 258.
				var buffer = CopyToNewArray(newValue, littleEndian);

				// BitConverter reads the buffer in machine byte order, so this matches the copy
				// only on little-endian hosts.
				Value = (ulong)BitConverter.ToInt64(buffer, 0);
			}
			else
			{
				Value = ulong.MaxValue;
			}
		}

		/// <summary>
		/// Copies from a array.
		/// </summary>
		/// <param name="sourceArray">The source array.</param>
		/// <param name="startIndex">Start index (= 0).</param>
		/// <param name="length">The length.</param>
		/// <param name="littleEndian">if set to <c>true</c> [little endian].</param>
		public void CopyFromArray(Array sourceArray, int startIndex, int length, bool littleEndian = false)
		{
			// Out-of-range or over-long reads set Value to ulong.MaxValue rather than throwing; a
			// negative startIndex still throws in Array.Copy.
			if (length <= 8 && startIndex + length <= sourceArray.GetLength(0))
			{
				var tmp = new byte[length];

				Array.Copy(sourceArray, startIndex, tmp, 0, length);

				SetFromArray(tmp, littleEndian);
			}
			else
			{
				Value = ulong.MaxValue;
			}
		}

		/// <summary>
		///     Copies from source array.
		///     StartIndex is incremented by length.
		/// </summary>
		/// <param name="sourceArray">The source array.</param>
		/// <param name="startIndex">Start index.</param>
		/// <param name="length">The length.</param>
		public void CopyFromArray(Array sourceArray, ref int startIndex, int length, bool littleEndian = false)
		{
			CopyFromArray(sourceArray, startIndex, length, littleEndian);
			// Advances by length even when the read failed, so a caller parsing a record stays
			// aligned with the following fields.
			startIndex += length;
		}

		/// <summary>
		/// Copies from a double word.
		/// </summary>
		/// <param name="sourceArray">The source array.</param>
		/// <param name="startIndex">Start index.</param>
		/// <param name="length">The length.  Must be <c>8</c></param>
		/// <param name="littleEndian">if set to <c>true</c> [little endian].</param>
		public void CopyFromDoubleWord(byte[] sourceArray, ref int startIndex, int length, bool littleEndian = false)
		{
			// Reads two big-endian 4-byte words and joins them in base one million; the length and
			// littleEndian arguments are not used, and 8 bytes are always consumed on success.
			try
			{
				var count1 = GetWordValue(sourceArray, ref startIndex);
				var count2 = GetWordValue(sourceArray, ref startIndex);

				// Example: words 3 and 250000 give 3 * 1000000 + 250000 = 3250000.
				Value = (ulong)count1 * 1000000 + count2;
			}
			catch
			{
				// Any failure, such as reading past the end of the array, leaves Value at
				// ulong.MaxValue; startIndex may already have advanced part of the way.
				Value = ulong.MaxValue;
			}
		}

		/// <summary>
		/// Gets the word value.
		/// </summary>
		/// <param name="sourceArray">The source array.</param>
		/// <param name="startIndex">Start index.</param>
		/// <returns></returns>
		private static uint GetWordValue(byte[] sourceArray, ref int startIndex)
		{
			uint count = 0;
			// Starts at 2^24 so the first byte read is the most significant, for a big-endian
			// word.
			ulong multiplier = 0x1000000;

			for (var i = 0; i < 4; i++)
			{
				var countValue = sourceArray[startIndex++];

				count += (uint)(countValue * multiplier);

				multiplier >>= 8;
			}

			return count;
		}

		/// <summary>
		///     Formats the string.
		/// </summary>
		public override string ToString()
		{
			return FormatString();
		}

		/// <summary>
		///     Copies the bytes to new array.
		/// </summary>
		/// <param name="newValue">The new value.</param>
		/// <param name="littleEndian">if set to <c>true</c> [little endian].</param>
		private static byte[] CopyToNewArray(IList<byte> newValue, bool littleEndian)
		{
			// Always 8 bytes so BitConverter.ToInt64 can read it; bytes that are not supplied stay
			// zero.
			var tmp = new byte[8];

			for (var loop = 0; loop < newValue.Count; loop++)
			{
				if (littleEndian)
				{
					tmp[loop] = newValue[loop];
				}
				else
				{
					tmp[newValue.Count - 1 - loop] = newValue[loop];
				}
			}
			return tmp;
		}

		/// <summary>
		///     Formats the string.
		/// </summary>
		/// <param name="leadingZeros">if set to <c>true</c> [leading zeros].</param>
		private string FormatString(bool leadingZeros = false)
		{
			// The length of 6 only matters when leadingZeros is true, which ToString never passes.
			return GetFormattedString(BitConverter.GetBytes(Value), leadingZeros, 6);
		}

		/// <summary>
		///     Gets the formatted string.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <param name="leadingZeros">if set to <c>true</c> [leading zeros].</param>
		/// <param name="length">The length.</param>
		private static string GetFormattedString(IEnumerable<byte> bytes, bool leadingZeros, byte length)
		{
			ulong count = 0;
			ulong multiplier = 1;

			foreach (var countValue in bytes)
			{
				// Rebuilds the ulong from little-endian bytes, which assumes GetBytes produced
				// them in that order.
				count += countValue * multiplier;

				multiplier *= 256;
			}

			string countString;

			if (leadingZeros)
			{
				countString = string.Format("{" + string.Format("0:d{0}", length) + "}", count);
			}
			else
			{
				countString = string.Format("{0}", count);
			}

			// Puts a dot before every group of three digits, counting from the right: 3250000
			// becomes "3.250.000".
			for (var i = countString.Length - 3; i > 0; i -= 3)
			{
				countString = countString.Insert(i, ".");
			}

			return countString;
		}
	}
}
