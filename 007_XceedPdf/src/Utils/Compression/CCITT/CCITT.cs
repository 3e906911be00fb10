/*
 * Encodes a packed 1-bit-per-pixel bitmap into a bit stream using run and line-to-line coding,
 * where each row is compared with the row above it. Engine.Deflate walks the rows and calls Next
 * to find color changes on the coding and reference rows. It then picks pass, vertical or
 * horizontal codes and writes them through Write2DBits and Write1DBits. All codes go into one
 * OutputStream that packs bits most-significant first. Deflate must set _buffer and _stream before
 * any private helper runs.
 */
using System;

namespace Xceed.Pdf.Utils.Compression.CCITT
{
	public class Engine
	{
		public Engine()
		{
			_buffer = null;
			_stream = null;
		}

		/// <summary>
		/// Returns the bit offset of the first pixel at or after bitOffset whose color differs from
		/// the pixel at bitOffset, measured from the row that starts at byte offset and capped at
		/// maxOffset. A white start pixel searches for a set bit, and a black one searches for a
		/// clear bit by complementing bytes. Bits before bitOffset in the first byte are masked
		/// off: with bitOffset 10, shift is 2 and the mask 0x3F keeps only bits 2 to 7 of byte
		/// offset+1. The byte found goes through Defs.BitIndex to add the position within that
		/// byte.
		/// </summary>
		private int Next(int offset, int bitOffset, int maxOffset)
		{
			int byteStart = offset + (bitOffset >> 3);
			int byteEnd = offset + (maxOffset >> 3);
			int size = _buffer.Length;

			// Clamping both byte indexes to the last buffer byte keeps reads inside the array when
			// a row ends at the end of the buffer.
			if (byteStart >= size)
				byteStart = size - 1;

			if (byteEnd >= size)
				byteEnd = size - 1;

			int value = 0, temp;
			bool newValue = false;
			int shift = bitOffset & 0x7;

			if (0 == (_buffer[byteStart] & (0x80 >> shift)))
			{
				temp = _buffer[byteStart] & (0xFF >> shift);
				if (0 == temp)
					byteStart++;
				else {
					newValue = true;
					value = temp;
				}
				while (!newValue && byteStart < byteEnd)
				{
					temp = _buffer[byteStart] & 0xFF;
					if (0 != temp) {
						newValue = true;
						value = temp;
					} else
						byteStart++;
				}
			}
			else
			{
				temp = ~_buffer[byteStart] & (0xFF >> shift);
				if (0 == temp)
					byteStart++;
				else {
					newValue = true;
					value = temp;
				}
				while (!newValue && byteStart < byteEnd)
				{
					temp = ~_buffer[byteStart] & 0xFF;
					if (0 != temp) {
						newValue = true;
						value = temp;
					} else
						byteStart++;
				}
			}

			bitOffset = ((byteStart - offset) << 3) + Defs.BitIndex[value];

			if (bitOffset > maxOffset)
				bitOffset = maxOffset;

			return bitOffset;
		}

		/// <summary>
		/// Writes a run of count pixels of one color as make-up codes for the multiples of 64,
		/// followed by one terminating code for the remainder. For count 130, index is 2, so
		/// make-up entry 2 is written, then terminating entry 130 &amp; 63 = 2. When index exceeds
		/// the last make-up entry, that last entry is written repeatedly and its index subtracted
		/// until the rest fits.
		/// </summary>
		private void Write1DBits(int count, Color color)
		{
			Defs.Code code = null;
			Defs.Code[] table = null;

			// Set up MakeUp table
			int index = count >> 6;

			switch (color)
			{
				case Color.Black:
					table = Defs.MBCodes;
					break;
				case Color.White:
					table = Defs.MWCodes;
					break;
			}

			// Write out MakeUp bits
			if (index > 0)
			{
				for (int i = table.Length - 1; index > i; index -= i)
				{
					code = table[i];
					_stream.WriteBits(code.Value, code.Length);
				}

				code = table[index];
				_stream.WriteBits(code.Value, code.Length);
			}

			index = count & 0x3F;

			switch (color)
			{
				case Color.Black:
					table = Defs.TBCodes;
					break;
				case Color.White:
					table = Defs.TWCodes;
					break;
			}

			code = table[index];
			_stream.WriteBits(code.Value, code.Length);	
		}

		private void Write2DBits(Mode mode, int index)
		{
			Defs.Code code = null;
			switch (mode)
			{
				case Mode.Pass:
					code = Defs.PMCodes[index];
					break;
				case Mode.Horizontal:
					code = Defs.HMCodes[index];
					break;
				case Mode.Vertical:
					code = Defs.VMCodes[index];
					break;
			}
			_stream.WriteBits(code.Value, code.Length);
		}

		/// <summary>
		/// Writes a fixed 24-bit pattern after the last row, then FlushBits emits any partial final
		/// byte.
		/// </summary>
		private void WriteEOFB()
		{
			_stream.WriteBits(1048832, 24);
			_stream.FlushBits();
		}

		/// <summary>
		/// Rows are packed most-significant bit first with widthBytes bytes each (a width of 10
		/// gives 2), and a set bit counts as black. The first row is coded against a reference
		/// whose only change is at width. Each step compares the next change on the coding row
		/// (offsetB1) with changes on the reference row (offsetC1, offsetB2). Returns the stream
		/// with the encoded bytes in Buffer from 0 to Size.
		/// </summary>
		public OutputStream Deflate(byte[] buffer, int width, int height)
		{
			_stream = new OutputStream();
			_buffer = buffer;

			int widthBytes = (width + 7) / 8;
			int referenceStart = 0;
			int codingStart = 0;

			bool firstScanLine = true;

			for (int row = 0; row < height; row++)
			{
				Color currentColor = Color.White;
				int currentOffset = 0;
				int offsetB1 = 0;
				int offsetB2 = 0;
				int offsetC1 = 0;
				int offsetA2 = 0;

				// Only a white first pixel needs a search; a black first pixel leaves offsetB1 at
				// 0, which is a change at the row start.
				int value = (_buffer[codingStart] & 0xFF) >> 7 & 1;
				if (value == 0)
					offsetB1 = Next(codingStart, currentOffset, width);
				
				if (firstScanLine) 
					offsetC1 = width;
				else {
					value = (_buffer[referenceStart] & 0xFF) >> 7 & 1;
					// Find a changing element on the ref line
					if (value == 0)
						offsetC1 = Next(referenceStart, currentOffset, width);
				}

				while (true)
				{
					if (firstScanLine)
						offsetB2 = width;
					else
						// Calculate the next color change in the reference line
						offsetB2 = Next(referenceStart, offsetC1, width);
					
					// The reference row's following change lies before the coding row's change, so
					// a pass code moves ahead to offsetB2 without ending the current run.
					if (offsetB2 < offsetB1)
					{
						Write2DBits(Mode.Pass, 0);
						currentOffset = offsetB2;
					}
					else
					{
						// delta is offsetC1 - offsetB1 shifted by 3, so differences from -3 to 3
						// map to vertical indexes 0 to 6; for example, offsetC1 12 and offsetB1 10
						// give index 5.
						int delta = offsetC1 - offsetB1 + 3;
						if (delta >= 0 && delta <= 6)
						{
							Write2DBits(Mode.Vertical, delta);
							currentOffset = offsetB1;
						}
						else
						{
							// Horizontal mode writes two runs: from currentOffset to offsetB1 in
							// the current color, then on to the next change offsetA2 in the
							// opposite color.
							offsetA2 = Next(codingStart, offsetB1, width);
							Write2DBits(Mode.Horizontal, 0);
							switch (currentColor)
							{
								case Color.Black:
									Write1DBits(offsetB1 - currentOffset, Color.Black);
									Write1DBits(offsetA2 - offsetB1, Color.White);
									break;
								case Color.White:
									Write1DBits(offsetB1 - currentOffset, Color.White);
									Write1DBits(offsetA2 - offsetB1, Color.Black);
									break;
							}
							currentOffset = offsetA2;
						}
					}

					if (currentOffset >= width)
						break;

					// Reads the pixel at currentOffset, most-significant bit first within its
					// byte, to set the color of the run that starts there.
					value = (_buffer[codingStart + (currentOffset >> 3)] & 0xFF) >> (7 - (currentOffset & 7)) & 1;

					if (value == 0)
						currentColor = Color.White;
					else
						currentColor = Color.Black;

					offsetB1 = Next(codingStart, currentOffset, width);

					if (firstScanLine)
						offsetC1 = width;
					else
					{
						offsetC1 = Next(referenceStart, currentOffset, width);

						// If the reference pixel at offsetC1 has the same color as the current
						// run, the search moves to the next change, so offsetC1 marks a change to
						// the other color.
						value = (_buffer[referenceStart + (offsetC1 >> 3)] & 0xFF) >> (7 - (offsetC1 & 7)) & 1;

						switch (currentColor)
						{
							case Color.Black:
								if (value == 1)
									offsetC1 = Next(referenceStart, offsetC1, width);
								break;
							case Color.White:
								if (value == 0)
									offsetC1 = Next(referenceStart, offsetC1, width); 
								break;
						}
					}
				}
				// Swap
				referenceStart = codingStart;
				// The row just coded becomes the reference row, and coding moves widthBytes ahead.
				codingStart += widthBytes;
				firstScanLine = false;
			}

			WriteEOFB();
			return _stream;
		}

		private byte[] _buffer;
		private OutputStream _stream;
	}

	/// <summary>
	/// Growable byte buffer with a most-significant-first bit accumulator: pending bits sit at the
	/// top of the 32-bit _bits, and whole bytes are taken from bits 24 to 31.
	/// </summary>
	public class OutputStream
	{
		public OutputStream() : this(1024) {}
		public OutputStream(int capacity)
		{
			_capacity = capacity;
			_buffer = new byte[capacity];
			_size = 0;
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

		/// <summary>
		/// The setter clamps to the range 0 to 16; changing it does not move bits already held in
		/// _bits.
		/// </summary>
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
		/// Doubles the capacity, so 1024 grows to 2048 and a capacity of 0 becomes 1, then copies
		/// the first _size bytes.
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
		/// value must be left-aligned in its 32 bits. It is shifted right by the pending bit count,
		/// ORed in, and each full byte is emitted. With 3 pending bits and a 5-bit code,
		/// _bitPosition reaches 8 and one byte is written.
		/// </summary>
		public void WriteBits(uint value, int count)
		{
			_bits |= value >> _bitPosition;
			_bitPosition += count;
			while (_bitPosition > 7)
			{
				WriteByte((byte)(_bits >> 24));
				_bits <<= 8;
				_bitPosition -= 8;
			}
		}

		/// <summary>
		/// A partial last byte is padded with zero bits below the pending ones.
		/// </summary>
		public void FlushBits()
		{
			if (_bitPosition > 0)
				WriteByte((byte)(_bits >> 24));
			_bits = 0;
			_bitPosition = 0;
		}

		/// <summary>
		/// Only the byte count is reset; pending bits and capacity remain.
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
