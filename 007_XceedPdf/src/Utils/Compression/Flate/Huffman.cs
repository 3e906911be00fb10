namespace Xceed.Pdf.Utils.Compression.Flate
{
	/// <summary>
	/// The block coder of the Flate engine: it collects literals and (distance, length) matches
	/// and writes each block with the fixed Huffman codes of RFC 1951 (block type 1), or as a
	/// stored block (type 0) when that is shorter.
	/// </summary>
	public class Huffman
	{
		private const int BufferSize = 0x4000;

		private static readonly int[] LengthBase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
		private static readonly int[] LengthExtra = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };
		private static readonly int[] DistanceBase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };
		private static readonly int[] DistanceExtra = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };

		private OutputStream _stream;
		// A literal is stored with distance 0, a match as its distance and length.
		private int[] _distances;
		private int[] _values;
		private int _count;

		public Huffman(OutputStream stream)
		{
			_stream = stream;
			_distances = new int[BufferSize];
			_values = new int[BufferSize];
			_count = 0;
		}

		public void TallyLiteral(int literal)
		{
			_distances[_count] = 0;
			_values[_count] = literal;
			_count++;
		}

		public void TallyDistance(int distance, int length)
		{
			_distances[_count] = distance;
			_values[_count] = length;
			_count++;
		}

		public bool IsFull()
		{
			return _count >= BufferSize;
		}

		/// <summary>
		/// Writes the tallied symbols as one block; stored holds the same data as raw bytes.
		/// </summary>
		public void FlushBlock(byte[] stored, int offset, int length, bool last)
		{
			int fixedBits = 7;
			for (int i = 0; i < _count; i++)
			{
				if (_distances[i] == 0)
					fixedBits += _values[i] < 144 ? 8 : 9;
				else
				{
					int l = Code(LengthBase, _values[i]);
					int d = Code(DistanceBase, _distances[i]);
					fixedBits += (l + 257 < 280 ? 7 : 8) + LengthExtra[l] + 5 + DistanceExtra[d];
				}
			}

			if (length + 5 < fixedBits / 8 && length <= 0xFFFF)
			{
				_stream.WriteBits(last ? 1 : 0, 3);
				_stream.FlushBits();
				_stream.WriteByte((byte)length);
				_stream.WriteByte((byte)(length >> 8));
				_stream.WriteByte((byte)~length);
				_stream.WriteByte((byte)(~length >> 8));
				_stream.WriteBlock(stored, offset, length);
			}
			else
			{
				_stream.WriteBits(last ? 3 : 2, 3);
				for (int i = 0; i < _count; i++)
				{
					if (_distances[i] == 0)
					{
						WriteLiteral(_values[i]);
						continue;
					}

					int l = Code(LengthBase, _values[i]);
					WriteLiteral(257 + l);
					_stream.WriteBits(_values[i] - LengthBase[l], LengthExtra[l]);

					int d = Code(DistanceBase, _distances[i]);
					_stream.WriteBits(Reverse(d, 5), 5);
					_stream.WriteBits(_distances[i] - DistanceBase[d], DistanceExtra[d]);
				}
				WriteLiteral(256);
			}

			_count = 0;
		}

		// The last table entry not above value.
		private static int Code(int[] bases, int value)
		{
			int code = bases.Length - 1;
			while (bases[code] > value)
				code--;
			return code;
		}

		// Fixed literal/length codes: 0-143 8 bits from 0x30, 144-255 9 bits from 0x190,
		// 256-279 7 bits from 0, 280-287 8 bits from 0xC0; sent high bit first.
		private void WriteLiteral(int symbol)
		{
			if (symbol < 144)
				_stream.WriteBits(Reverse(0x30 + symbol, 8), 8);
			else if (symbol < 256)
				_stream.WriteBits(Reverse(0x190 + symbol - 144, 9), 9);
			else if (symbol < 280)
				_stream.WriteBits(Reverse(symbol - 256, 7), 7);
			else
				_stream.WriteBits(Reverse(0xC0 + symbol - 280, 8), 8);
		}

		private static int Reverse(int code, int length)
		{
			int result = 0;
			for (int i = 0; i < length; i++)
			{
				result = (result << 1) | (code & 1);
				code >>= 1;
			}
			return result;
		}
	}
}
