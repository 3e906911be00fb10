using System;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Misc;

namespace Xceed.Pdf.Utils.IO
{
	/// <summary>
	/// Represents a input stream.
	/// </summary>
	public class InputStream
	{
		private byte[] _buffer;
		private int _position;

		#region Constructors

        /// <summary>
        /// Create instance of the InputStream.
        /// </summary>
		public InputStream() : this(null)
		{
		}

        /// <summary>
        /// Create instance of the InputStream.
        /// </summary>
        /// <param name="buffer">Buffer of bytes that is to be read</param>
		public InputStream(byte[] buffer)
		{
			_buffer = buffer;
			_position = 0;
		}

		#endregion

		#region Properties
   
        /// <summary>
        /// Gets or sets the buffer of bytes that is to be read.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return _buffer;
            }
            set
            {
                _buffer = value;
            }
        }

        /// <summary>
        /// Size of the buffer (total number of bytes in buffer)
        /// </summary>
        public int Size
        {
            get
            {
                return _buffer.Length;
            }
        }

		/// <summary>
		/// Actual position in buffer (current offset from the buffer's start)
		/// </summary>
		public int Position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		/// <summary>
		/// Checks if the buffer is in start.
		/// </summary>
		/// <returns>True if in start, false otherwise</returns>
		public bool AtStart
		{
			get
			{
				if(_position == 0)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Checks if the buffer is at its end.
		/// </summary>
		/// <returns>True if at end, false otherwise</returns>
		public bool AtEnd
		{
			get
			{
				// A null buffer makes this and the reads throw.
				if(_position >= _buffer.Length)
				{
					return true;
				}

				return false;
			}
		}
		
		#endregion

		#region Methods

        /// <summary>
		/// Moves position to the buffer's start.
		/// </summary>
		public void ToStart()
		{
			_position = 0;
		}
		
        /// <summary>
		/// Moves position to the buffer's end
		/// </summary>
		public void ToEnd()
		{
			_position = _buffer.Length;
		}

		/// <summary>
		/// Reads a byte from the input stream.
		/// </summary>
		/// <returns>Unsigned byte</returns>
		public byte Read()
		{
			// Past the end, a read returns 0 rather than throwing, so a zero byte cannot tell end
			// of data from real data.
			if(_position >= _buffer.Length) 
            {
				return 0;
			}

			return _buffer[_position++];
		}

        /// <summary>
        /// Reads a specified number of bytes from the input stream.
        /// </summary>
        /// <param name="size">Number of bytes to read</param>
		public byte[] Read(int size) 
		{
			// create new buffer
			byte[] buffer = new byte[size];

			// read from the beginning
			int max = _buffer.Length - _position;
			if(max > size) 
            {
				max = size;
			}
			for(int i = 0; i < max; i++) 
            {
				buffer[i] = _buffer[_position++];
			}

			return buffer;
		}

		public void Read(byte[] buffer) 
        {
			Read(buffer, 0, buffer.Length);
		}

        public void Read(byte[] buffer, int size) 
        {
			Read(buffer, 0, size);
		}

		/// <summary>
		/// The copy is bounded by the destination length, the bytes left and the size. For example,
		/// with 3 bytes left and size 5, only 3 are copied.
		/// </summary>
		public void Read(byte[] buffer, int offset, int size) 
        {
			int start = offset;
			int end = buffer.Length;

            int max = _buffer.Length - _position;
			if(end > offset + max) 
            {
				end = offset + max;
			}

			if(end > offset + size) 
            {
				end = offset + size;
			}

			for(int i = start; i < end; i++) 
            {
				buffer[i] = _buffer[_position++];
			}
		}

		// The TrueType readers call Read under the name ReadBlock.
		public byte[] ReadBlock(int size)
		{
			return Read(size);
		}

		public void ReadBlock(byte[] buffer, int size)
		{
			Read(buffer, 0, size);
		}

		public void ReadBlock(byte[] buffer, int offset, int size)
		{
			Read(buffer, offset, size);
		}

		/// <summary>
		/// Reads unsigned short from the input stream.
		/// </summary>
		/// <returns>Unsigned short</returns>
		public ushort ReadUnsignedShort() 
        {
			// When fewer than 2 bytes remain, the result is 0 and the position does not advance.
			if(_position + 2 > _buffer.Length) 
            {
				return 0;
			}

			int high = _buffer[_position++] << 8;
			int low = _buffer[_position++];

			return (ushort)(high | low);
		}
		
		/// <summary>
		/// Reads short value from the input stream.
		/// </summary>
		/// <returns>Short value</returns>
		public short ReadShort() 
        {
			if(_position + 2 > _buffer.Length) 
            {
				return 0;
			}

			// Big-endian; the short cast keeps the sign, so bytes FF FE give -2.
			int high = _buffer[_position++] << 8;
			int low = _buffer[_position++];

			return (short)(high | low);
		}

		/// <summary>
		/// Reads unsigned integer from the input stream.
		/// </summary>
		/// <returns>Unsigned integer</returns>
		public uint ReadUnsignedInt() 
		{
			// When fewer than 4 bytes remain, the result is 0 and the position does not move.
			if(_position + 4 > _buffer.Length) 
            {
				return 0;
			}

			int v1 = _buffer[_position++] << 24;
			int v2 = _buffer[_position++] << 16;
			int v3 = _buffer[_position++] << 8;
			int v4 = _buffer[_position++];

			return (uint)(v1 | v2 | v3 | v4);
		}
		
        /// <summary>
        /// Reads integer value from the input stream.
        /// </summary>
        /// <returns>Integer value</returns>
		public int ReadInt() 
		{
			if(_position + 4 > _buffer.Length) 
            {
				return 0;
			}

			// Big-endian; bytes 00 00 01 00 give 256.
			int v1 = _buffer[_position++] << 24;
			int v2 = _buffer[_position++] << 16;
			int v3 = _buffer[_position++] << 8;
			int v4 = _buffer[_position++];
            
			return v1 | v2 | v3 | v4;
		}

		#endregion
  
	}
}
