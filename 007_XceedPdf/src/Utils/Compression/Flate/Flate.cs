/*
 * Compresses a byte range with LZ77 matching over a sliding window and hands literals and
 * distance-length pairs to a Huffman coder that writes blocks into an OutputStream. Engine.Deflate
 * drives FillWindow, InsertString, FindLongestMatch and SlideWindow. These share the window, the
 * hash chains in _head and _prev, and the cursors _stringStart, _blockStart and _lookahead. Chain
 * entries are window positions, with 0 meaning no earlier entry. OutputStream packs bits
 * least-significant first and also writes bytes and 16- or 32-bit integers in either byte order.
 */
using System;

namespace Xceed.Pdf.Utils.Compression.Flate
{
	/// <summary>
	/// Sizes and tuning limits shared by the matcher: a 32 KB window and hash, a MinLookahead of
	/// 262 bytes kept ahead of the cursor, and a MaxDistance of 32506 as the farthest match
	/// allowed.
	/// </summary>
	public class Defs
	{
		public const int WindowSize = 0x8000;
		public const int WindowMask = WindowSize - 1;
		public const int HashSize = 0x8000;
		public const int HashMask = HashSize - 1;
		public const int HashShift = 5;

		public const int MinMatch = 3;
		public const int MaxMatch = 258;
		public const int MinLookahead = MaxMatch + (MinMatch + 1);
		public const int MaxDistance = WindowSize - MinLookahead;

		public const int GoodLength = 8;
		public const int MaxLazy = 16;
		public const int NiceLength = 64;
		public const int MaxChain = 64;

		public const int StoredBlock = 0;
		public const int StaticTrees = 1;
		public const int DynamicTrees = 2;
	}

	public class Engine
	{
		public Engine()
		{
			_inputBuffer = null;
			_inputPosition = 0;
			_inputSize = 0;
			// The window has two halves, so new input can be appended after the current 32 KB
			// before SlideWindow moves it down.
			_window = new byte[Defs.WindowSize * 2];
			_head = new short[Defs.HashSize];
			_prev = new short[Defs.WindowSize];
			_stringHash = 0;
			// Starting at 1 keeps real positions nonzero, since 0 in _head and _prev marks the end
			// of a chain.
			_stringStart = 1;
			_blockStart = 1;
			_matchStart = 0;
			_matchLength = 0;
			_lookahead = 0;
		}

		/// <summary>
		/// Seeds the rolling hash from the first two bytes at _stringStart; InsertString then folds
		/// in the third byte.
		/// </summary>
		private void UpdateHash()
		{
			_stringHash = _window[_stringStart] << Defs.HashShift ^ _window[_stringStart + 1];
		}

		/// <summary>
		/// Hashes the three bytes at _stringStart, links the position in front of that bucket's
		/// chain and returns the previous head. The &amp; 0xFFFF turns the stored short back into a
		/// position up to 65535, which a signed short cannot hold directly.
		/// </summary>
		private int InsertString()
		{
			_stringHash = _stringHash << Defs.HashShift;
			int newHash = (_stringHash ^ _window[_stringStart + 3 - 1]) & Defs.HashMask;
			short oldHash = _head[newHash];
			_prev[_stringStart & Defs.WindowMask] = oldHash;
			_head[newHash] = (short)_stringStart;
			_stringHash = newHash;
			return oldHash & 0xFFFF;
		}

		private void FillWindow()
		{
			// Slides once fewer than MinLookahead bytes of room remain past _stringStart, that is,
			// at 65536 - 262 = 65274.
			if (_stringStart >= (Defs.WindowSize * 2) - Defs.MinLookahead)
				SlideWindow();
			if ((_lookahead < Defs.MinLookahead) && (_inputPosition < _inputSize))
			{
				// Free space after the buffered lookahead, limited to the input that remains.
				int available = Defs.WindowSize * 2 - _lookahead - _stringStart;
				int toRead = _inputSize - _inputPosition;
				
				if (available > toRead)
					available = toRead;

				Array.Copy(_inputBuffer, _inputPosition, _window, _stringStart + _lookahead, available);
				_inputPosition += available;
				_lookahead += available;
			}
			if (_lookahead >= 3)
				UpdateHash();
		}

		/// <summary>
		/// Moves the upper half of the window into the lower half and rebases every stored position
		/// by 32768. Chain entries at or below 32768 point before the kept data and become 0. That
		/// ends any chain walk, because Deflate only searches when matchStart &gt; 0.
		/// </summary>
		private void SlideWindow()
		{
			Array.Copy(_window, Defs.WindowSize, _window, 0, Defs.WindowSize);
			_stringStart -= Defs.WindowSize;
			_matchStart -= Defs.WindowSize;
			_blockStart -= Defs.WindowSize;

			//Slide hash table
			int index = 0;
			int upperLimit = Defs.HashSize;
			while (index < upperLimit)
			{
				int value = _head[index] & 0xFFFF;
				if (value > Defs.WindowSize)
					_head[index] = (short)(value - Defs.WindowSize);
				else
					_head[index] = 0;

				index++;
			}

			//Slide prev table
			index = 0;
			upperLimit = Defs.WindowSize;
			while (index < upperLimit)
			{
				int value = _prev[index] & 0xFFFF;
				if (value > Defs.WindowSize)
					_prev[index] = (short)(value - Defs.WindowSize);
				else
					_prev[index] = 0;

				index++;
			}
		}

		/// <summary>
		/// Follows the hash chain from matchStart to find the longest earlier run equal to the
		/// bytes at _stringStart, and records its start in _matchStart. At most 64 candidates are
		/// tried, or 16 when the current length is already 8 or more. The walk stops once the
		/// length reaches 64 or the lookahead, or once the candidate is at or below limit.
		/// Comparison stops at _stringStart + MaxMatch - 1, and only a strictly longer candidate
		/// replaces the best. The result is clamped to the lookahead and counts as a match from 3
		/// bytes.
		/// </summary>
		private bool FindLongestMatch(int matchStart)
		{
			int stringEnd = _stringStart + Defs.MaxMatch - 1;
			int lookahead = Defs.NiceLength;
			if (lookahead > _lookahead)
				lookahead = _lookahead;
			int chainLength = Defs.MaxChain;

			int matchLength = Math.Max(_matchLength, Defs.MinMatch - 1);
			int bestEnd = _stringStart + matchLength;
			if (matchLength >= Defs.GoodLength)
				chainLength >>= 2;

			int limit = Math.Max(_stringStart - Defs.MaxDistance, 0);
			while ((matchLength < lookahead) && (matchStart > limit) && (chainLength-- > 0))
			{
				//Try to find the match that extends furthest
				int scanPosition = _stringStart;
				int matchPosition = matchStart;
				while ((scanPosition < stringEnd) && (_window[scanPosition] == _window[matchPosition]))
				{
					scanPosition++;
					matchPosition++;
				}

				if (scanPosition > bestEnd)
				{
					_matchStart = matchStart;
					bestEnd = scanPosition;
					matchLength = scanPosition - _stringStart;
				}

				matchStart = _prev[matchStart & Defs.WindowMask] & 0xFFFF;
			}

			_matchLength = Math.Min(matchLength, _lookahead);
			if (_matchLength >= Defs.MinMatch)
				return true;
			return false;
		}

		/// <summary>
		/// Compresses buffer from offset to offset + size into a new OutputStream after writing a
		/// two-byte header. Input is copied into the window in pieces. While at least MinLookahead
		/// bytes are buffered, or during the final flush, each position becomes a literal or a
		/// match tallied by the Huffman coder. A block is flushed whenever the coder reports full,
		/// and the last one is flushed with its final flag once the lookahead is empty.
		/// </summary>
		public OutputStream Deflate(byte[] buffer, int offset, int size)
		{
			OutputStream outStream = new OutputStream();
			Huffman huffman = new Huffman(outStream);

			_inputBuffer = buffer;
			_inputPosition = offset;
			_inputSize = offset + size;

			outStream.WriteShortMSB(0x7801);

			bool finished = false;
			while (!finished)
			{
				FillWindow();
				// Once all input is in the window, the inner loop drains it completely instead of
				// stopping at MinLookahead.
				if (_inputPosition == _inputSize)
					finished = true;

				bool flush = finished;
				while (_lookahead >= Defs.MinLookahead || flush)
				{
					if (_lookahead == 0)
					{
						huffman.FlushBlock(_window, _blockStart, _stringStart - _blockStart, true);
						_blockStart = _stringStart;
						flush = false;
					}
					else
					{
						if (_stringStart >= ((2 * Defs.WindowSize) - Defs.MinLookahead))
							SlideWindow();

						bool match = false;
						if (_lookahead >= Defs.MinMatch)
						{
							int matchStart = InsertString();
							// Candidates farther back than MaxDistance are not searched.
							if ((matchStart > 0) && (_stringStart - matchStart <= Defs.MaxDistance))
							{
								match = FindLongestMatch(matchStart);
							}
						}

						if (match)
						{
							huffman.TallyDistance(_stringStart - _matchStart, _matchLength);
							_lookahead -= _matchLength;

							// A short match inserts every covered position into the hash chains so
							// later matches can find them: a length-5 match at 100 inserts
							// positions 101 to 104 and leaves _stringStart at 105. A longer match
							// skips these positions and only reseeds the hash.
							if (_matchLength <= Defs.MaxLazy && _lookahead >= Defs.MinMatch)
							{
								int finalStart = _stringStart + _matchLength;
								_stringStart++;
								while (_stringStart < finalStart)
								{
									InsertString();
									_stringStart++;
								}
							}
							else
							{
								_stringStart += _matchLength;
								if (_lookahead >= 2)
									UpdateHash();
							}
							// Resetting to MinMatch - 1 lets the next search accept any match of
							// three bytes or more.
							_matchLength = Defs.MinMatch - 1;
						}
						else
						{
							huffman.TallyLiteral(_window[_stringStart] & 0xFF);
							_stringStart++;
							_lookahead--;
						}

						if (huffman.IsFull())
						{
							huffman.FlushBlock(_window, _blockStart, _stringStart - _blockStart, false);
							_blockStart = _stringStart;
						}
					}//End if (_lookahead == 0)
				}//End while ((_lookahead >= Defs.MinLookahead) || flush)
			}//End while (!finished)

			// bitRemainder is 8 plus the bits needed to reach a byte boundary; with BitPosition 3
			// it is 13, so two 10-bit writes are made.
			int bitRemainder = 8 + (-outStream.BitPosition & 7);
			while (bitRemainder > 0)
			{
				outStream.WriteBits(2, 10);
				bitRemainder -= 10;
			}

			return outStream;
		}

		private byte[] _inputBuffer;
		private int _inputPosition;
		private int _inputSize;
		private byte[] _window;
		private short[] _head;
		private short[] _prev;
		private int _stringHash;
		private int _stringStart;
		private int _blockStart;
		private int _matchStart;
		private int _matchLength;
		private int _lookahead;
	}

	/// <summary>
	/// Bits go in least-significant first: each value is shifted above the pending bits, and once
	/// 16 or more bits are pending the low two bytes are written in order.
	/// </summary>
	public class OutputStream
	{
		public OutputStream() : this(1024) {}
		public OutputStream(int capacity)
		{
			_capacity = capacity;
			_buffer = new byte[capacity];
			_size = 0;
			_buffer = new byte[_capacity];
			_bits = 0;
			_bitPosition = 0;
		}

		public byte[] Buffer
		{
			get { return _buffer; }
		}

		public int Size
		{
			get { return _size; }
		}

		public int BitPosition
		{
			get { return _bitPosition; }
			set
			{
				if (_bitPosition != value)
				{
					_bitPosition = value;
					if (_bitPosition < 0)
						_bitPosition = 0;
					if (_bitPosition > 16)
						_bitPosition = 16;
				}
			}
		}

		/// <summary>
		/// Doubles the capacity, with 0 growing to 1, and copies the bytes written so far.
		/// </summary>
		private void Grow()
		{
			_capacity += Math.Max(_capacity, 1);
			byte[] buffer = new byte[_capacity];
			for (int bufferIndex = 0; bufferIndex < _size; bufferIndex++)
			{
				buffer[bufferIndex] = _buffer[bufferIndex];
			}
			_buffer = buffer;
		}

		public void WriteByte(byte b)
		{
			if (_size >= _capacity)
				Grow();
			_buffer[_size] = b;
			_size++;
		}

		public void WriteBlock(byte[] buffer)
		{
			WriteBlock(buffer, 0, buffer.Length);
		}

		public void WriteBlock(byte[] buffer, int size)
		{
			WriteBlock(buffer, 0, size);
		}

		/// <summary>
		/// Copies buffer from offset up to the smaller of buffer.Length and offset + size, growing
		/// until the bytes fit.
		/// </summary>
		public void WriteBlock(byte[] buffer, int offset, int size)
		{
			int bufferIndex = offset;
			int bufferSize = buffer.Length;
			if (bufferSize > offset + size) {
				bufferSize = offset + size;
			}
			while (_size + bufferSize - bufferIndex > _capacity) {
				Grow();
			}
			for (; bufferIndex < bufferSize; bufferIndex++) {
				_buffer[_size] = buffer[bufferIndex];
				_size++;
			}
		}

		/// <summary>
		/// The LSB form writes the low byte first and the MSB form the high byte first; both grow
		/// the buffer beforehand so the direct indexing stays in range.
		/// </summary>
		public void WriteShortLSB(short value)
		{
			while (_size + sizeof(short) > _capacity)
				Grow();

			byte b1 = (byte)((int)value >> 8);
			byte b2 = (byte)((int)value & 0xFF);

			_buffer[_size++] = b2;
			_buffer[_size++] = b1;
		}

		public void WriteShortMSB(short value)
		{
			while (_size + sizeof(short) > _capacity)
				Grow();
			
			byte b1 = (byte)((int)value >> 8);
			byte b2 = (byte)((int)value & 0xFF);
			
			_buffer[_size++] = b1;
			_buffer[_size++] = b2;
		}

		public void WriteIntLSB(int value)
		{
			while (_size + sizeof(int) > _capacity)
				Grow();

			byte b1 = (byte)((uint)value >> 24);
			byte b2 = (byte)((uint)value >> 16);
			byte b3 = (byte)((uint)value >> 8);
			byte b4 = (byte)((uint)value & 0xFF);

			_buffer[_size++] = b4;
			_buffer[_size++] = b3;
			_buffer[_size++] = b2;
			_buffer[_size++] = b1;
		}

		public void WriteIntMSB(int value)
		{
			while (_size + sizeof(int) > _capacity)
				Grow();

			byte b1 = (byte)((uint)value >> 24);
			byte b2 = (byte)((uint)value >> 16);
			byte b3 = (byte)((uint)value >> 8);
			byte b4 = (byte)((uint)value & 0xFF);
						
			_buffer[_size++] = b1;
			_buffer[_size++] = b2;
			_buffer[_size++] = b3;
			_buffer[_size++] = b4;
		}

		/// <summary>
		/// count is clamped to the range 0 to 16, and _bitPosition is below 16 on entry, so a value
		/// of up to 16 bits shifted by at most 15 fits in the 32-bit accumulator. With 12 bits
		/// pending and a 10-bit write, 22 bits result: two bytes go out and 6 bits remain.
		/// </summary>
		public void WriteBits(int value, int count)
		{
			if (count < 0)
				count = 0;
			if (count > 16)
				count = 16;
			_bits |= (uint)(value << _bitPosition);
			_bitPosition += count;

			if (_bitPosition >= 16)
			{
				WriteByte((byte)(_bits));
				WriteByte((byte)(_bits >> 8));
				_bits = _bits >> 16;
				_bitPosition -= 16;
			}
		}

		/// <summary>
		/// Writes one byte when up to 8 bits are pending and two when more are, then clears the
		/// accumulator.
		/// </summary>
		public void FlushBits()
		{
			if (_bitPosition > 0)
			{
				WriteByte((byte)_bits);
				if (_bitPosition > 8)
					WriteByte((byte)(_bits >> 8));
			}
			_bits = 0;
			_bitPosition = 0;
		}

		/// <summary>
		/// Only the byte count is reset; capacity and pending bits remain.
		/// </summary>
		public void Clear()
		{
			_size = 0;
		}

		private byte[] _buffer;
		private int _size;
		private int _capacity;
		private uint _bits;
		private int _bitPosition;
	}
}
