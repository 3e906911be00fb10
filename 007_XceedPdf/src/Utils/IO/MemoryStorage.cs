using System;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Misc;

namespace Xceed.Pdf.Utils.IO
{
	/// <summary>
	/// Represents the logically same as an OutputStream just with improved reading.
	/// </summary>
	public class MemoryStorage
	{
		private byte[] _buffer;
		private int _capacity;
		private int _growCapacity;

		private int _position;
		
		#region Constructors
        
        /// <summary>
        /// Create instance of the MemoryStorage with current (default) capacity
        /// </summary>
		public MemoryStorage() : this(1024)
		{
		}
        
        /// <summary>
        /// Create instance of the MemoryStorage with specified capacity
        /// </summary>
        /// <param name="capacity">Capacity</param>
		public MemoryStorage(int capacity)
		{
			_buffer = new byte[capacity];
			_capacity = capacity;
			// Zero means doubling on growth.
			_growCapacity = 0;

			_position = 0;
		}

		#endregion

        #region Properties
   
        /// <summary>
        /// Buffer of bytes from which one reads
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return _buffer;
            }
        }

        /// <summary>
        /// Used capacity of the buffer (amount of bytes in the buffer)
        /// </summary>
        public int Capacity
        {
            // This is the allocated length, not the count of bytes written; reads are bounded by
            // it, so unwritten tail bytes read as zero.
            get
            {
                return _capacity;
            }
        }

   		/// <summary>
		/// Used value when growing the buffer (number of items ad to be added)
		/// </summary>
		public int GrowCapacity
		{
			get
			{
				return _growCapacity;
			}
			set
			{
				_growCapacity = value;
			}
		}
        
        /// <summary>
		/// Actual position in buffer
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

		#endregion

		#region Methods

		/// <summary>
		/// Grows the buffer with prescribed GrowCapacity.
		/// </summary>
		private void Grow()
		{
			// old capacity
			int oldCapacity = _capacity;

			// new capacity
			if(_growCapacity == 0)
			{
				// Doubles; a storage created with capacity 0 grows to 1.
				_capacity += Math.Max(_capacity, 1);
			}
			else
			{
				_capacity += _growCapacity;
			}
			byte[] newBuffer = new byte[_capacity];

			// file new buffer
			for(int i = 0; i < oldCapacity; i++)
			{
				newBuffer[i] = _buffer[i];
			}

			// replace by grown buffer
			_buffer = newBuffer;
		}

        /// <summary>
        /// Writes unsigned byte to the buffer.
        /// </summary>
        /// <param name="b">Unsigned byte</param>
		public void Write(byte b) 
		{
			// The position can be set beyond the capacity; a single Grow may then not cover it.
			if(_position >= _capacity) 
			{
				// grow
				Grow();
			}

			// write data
			_buffer[_position++] = b;
		}
	    
        /// <summary>
		/// Writes buffer to the buffer.
		/// </summary>
		/// <param name="buffer">Buffer</param>
		public void Write(byte[] buffer)
		{
			Write(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Writes buffer to the buffer.
		/// </summary>
		/// <param name="buffer">Buffer</param>
		/// <param name="size">Size to write</param>
		public void Write(byte[] buffer, int size) 
		{
			Write(buffer, 0, size);
		}

		/// <summary>
		/// Writes buffer to the buffer.
		/// </summary>
		/// <param name="buffer">Buffer</param>
		/// <param name="offset">Start place in buffer</param>
		/// <param name="size">Size to write</param>
		public void Write(byte[] buffer, int offset, int size) 
		{
			int start = offset;
			// The end index is clamped to the source length, so a size running past the array
			// copies only what exists.
			int end = buffer.Length;

			if(end > offset + size)
			{
				end = offset + size;
			}

			// Grows as many times as needed. For example, capacity 1024 with position 1000 and 100
			// bytes doubles once to 2048.
			while(_position + end - start > _capacity)
			{
				Grow();
			}

			// write all bytes
			for(; start < end; start++) 
			{
				_buffer[_position++] = buffer[start];
			}
		}

		/// <summary>
		/// Writes unsigned short value to the buffer.
		/// </summary>
		/// <param name="value">Unsigned short</param>
		public void WriteUnsignedShort(ushort value)
		{
			while(_position + 2 > _capacity)
			{
				Grow();
			}
			
			// Big-endian: the high byte is stored first, so 0x1234 is written as 12 34.
			byte high = (byte)((value & 0xFF00) >> 8);
			byte low = (byte)((value & 0x00FF) >> 0);
		
			// write data
			_buffer[_position++] = high;
			_buffer[_position++] = low;
		}

		/// <summary>
		/// Writes short value to the buffer.
		/// </summary>
		/// <param name="value">Short</param>
		public void WriteShort(short value)
		{
			while(_position + 2 > _capacity)
			{
				Grow();
			}
            
			// Masking the sign-extended short keeps only its own bits, so -2 becomes FF FE.
			byte high = (byte)((value & 0xFF00) >> 8);
			byte low = (byte)((value & 0x00FF) >> 0);
		
			// write data
			_buffer[_position++] = high;
			_buffer[_position++] = low;
		}
        
		/// <summary>
		/// Writes unsigned integer value to the buffer.
		/// </summary>
		/// <param name="value">Unsigned integer value</param>
		public void WriteUnsignedInt(uint value)
		{
			while(_position + 4 > _capacity)
			{
				Grow();
			}
			
			byte v1 = (byte)((value & 0xFF000000) >> 24);
			byte v2 = (byte)((value & 0x00FF0000) >> 16);
			byte v3 = (byte)((value & 0x0000FF00) >> 8);
			byte v4 = (byte)((value & 0x000000FF) >> 0);
		
			// write data
			_buffer[_position++] = v1;
			_buffer[_position++] = v2;
			_buffer[_position++] = v3;
			_buffer[_position++] = v4;
		}

		/// <summary>
		/// Writes int value to the buffer.
		/// </summary>
		/// <param name="value">Int value</param>
		public void WriteInt(int value)
		{
			while(_position + 4 > _capacity)
			{
				Grow();
			}

			// The uint cast lets negative values split without sign issues; -1 gives FF FF FF FF.
			byte v1 = (byte)(((uint)value & 0xFF000000) >> 24);
			byte v2 = (byte)(((uint)value & 0x00FF0000) >> 16);
			byte v3 = (byte)(((uint)value & 0x0000FF00) >> 8);
			byte v4 = (byte)(((uint)value & 0x000000FF) >> 0);
		
			// write data
			_buffer[_position++] = v1;
			_buffer[_position++] = v2;
			_buffer[_position++] = v3;
			_buffer[_position++] = v4;
		}

        /// <summary>
        /// Reads unsigned byte from the buffer.
        /// </summary>
        /// <returns>Unsigned byte</returns>
		public byte Read() 
		{
			// Reading is bounded by capacity, not by the bytes written, and returns 0 past the
			// end.
			if(_position >= _capacity) 
            {
				return 0;
			}

			return _buffer[_position++];
		}

		/// <summary>
		/// Reads a specified number of bytes from the buffer.
		/// </summary>
		/// <param name="size">Number of bytes to read</param>
		public byte[] Read(int size) 
		{
			// create new buffer
			byte[] buffer = new byte[size];

			// read from the beginning
			int max = _capacity - _position;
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

		public void Read(byte[] buffer, int offset, int size) 
        {
			int start = offset;
			int end = buffer.Length;

			// The copy is limited by the destination length, the capacity left and the size.
			int max = _capacity - _position;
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

		/// <summary>
		/// Reads unsigned short from the buffer.
		/// </summary>
		/// <returns>Unsigned short</returns>
		public ushort ReadUnsignedShort() 
		{
			// When fewer than 2 bytes fit before capacity, the result is 0 and the position is
			// unchanged.
			if(_position + 2 > _capacity) 
			{
				return 0;
			}

			int high = _buffer[_position++] << 8;
			int low = _buffer[_position++];

			return (ushort)(high | low);
		}

		/// <summary>
		/// Reads short value from the buffer.
		/// </summary>
		/// <returns>Short value</returns>
		public short ReadShort() 
		{
			if(_position + 2 > _capacity) 
			{
				return 0;
			}

			int high = _buffer[_position++] << 8;
			int low = _buffer[_position++];

			return (short)(high | low);
		}

		/// <summary>
		/// Reads unsigned integer from the buffer.
		/// </summary>
		/// <returns>Unsigned integer</returns>
		public uint ReadUnsignedInt() 
		{
			if(_position + 4 > _capacity) 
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
		/// Reads integer value from the buffer.
		/// </summary>
		/// <returns>Integer value</returns>
		public int ReadInt() 
		{
			if(_position + 4 > _capacity) 
			{
				return 0;
			}

			// Big-endian, mirroring WriteInt.
			int v1 = _buffer[_position++] << 24;
			int v2 = _buffer[_position++] << 16;
			int v3 = _buffer[_position++] << 8;
			int v4 = _buffer[_position++];
            
			return v1 | v2 | v3 | v4;
		}

		public void Clear()
		{
			// Zeroes the whole allocation but keeps its size.
			for(int i = 0; i < _capacity; i++)
			{
				_buffer[i] = 0;
			}
			_position = 0;
		}

		#endregion
  
	}
}
