using System;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Utils.IO
{
	/// <summary>
	/// Summary description for OutputStream.
	/// </summary>
	public class OutputStream
	{
		private byte[] _buffer;

		protected int _size;
		private int _capacity;
		private int _growCapacity;

		#region Constructors

		public OutputStream() : this(1024)
		{
		}

		public OutputStream(int capacity)
		{
			_capacity = capacity;
			_growCapacity = 0;

			_buffer = new byte[capacity];
			_size = 0;
		}

		#endregion

        #region Properties
   
        /// <summary>
		/// Buffer into which bytes are written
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
		public int Size
		{
			get
			{
				return _size;
			}
		}
		
		/// <summary>
		/// Used value when growing the buffer (number of item ad to be added)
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
    
		#endregion

		#region Methods

		/// <summary>
		/// Grows the buffer with prescribed GrowCapacity.
		/// </summary>
		private void Grow()
		{
			// new capacity
			if(_growCapacity == 0)
			{
				// Zero GrowCapacity doubles the buffer; a capacity of 0 grows to 1.
				_capacity += Math.Max(_capacity, 1);
			}
			else
			{
				_capacity += _growCapacity;
			}
			byte[] newBuffer = new byte[_capacity];

			// file new buffer
			for(int i = 0; i < _size; i++)
			{
				newBuffer[i] = _buffer[i];
			}

			// replace by grown buffer
			_buffer = newBuffer;
		}

		public void Write(byte b) 
		{
			if(_size >= _capacity) 
			{
				// grow
				Grow();
			}

			// write data
			_buffer[_size] = b;
			_size++;
		}

		// The TrueType subsetter calls Write under the name WriteBlock.
		public void WriteBlock(byte[] buffer)
		{
			Write(buffer);
		}

		public void Write(byte[] buffer) 
        {
			Write(buffer, 0, buffer.Length);
		}

		public void Write(byte[] buffer, int size) 
        {
			Write(buffer, 0, size);
		}

		public void Write(byte[] buffer, int offset, int size) 
        {
			int start = offset;
			int end = buffer.Length;

			if(end > offset + size)
			{
				end = offset + size;
			}

			// Grows as often as needed before copying, so the copy loop never overruns.
			while(_size + end - start > _capacity)
			{
				Grow();
			}

			// write all bytes
			for(; start < end; start++) 
            {
				_buffer[_size] = buffer[start];
				_size++;
			}
		}

		public void WriteUnsignedShort(ushort value)
		{
			while(_size + 2 > _capacity)
			{
				Grow();
			}
			
			// Multi-byte values are written big-endian.
			byte high = (byte)((value & 0xFF00) >> 8);
			byte low = (byte)((value & 0x00FF) >> 0);
		
			// write data
			_buffer[_size++] = high;
			_buffer[_size++] = low;
		}

		public void WriteShort(short value)
		{
 			while(_size + 2 > _capacity)
			{
				Grow();
			}
           
			byte high = (byte)((value & 0xFF00) >> 8);
			byte low = (byte)((value & 0x00FF) >> 0);
		
			// write data
			_buffer[_size++] = high;
			_buffer[_size++] = low;
		}
        
		public void WriteUnsignedInt(uint value)
		{
			while(_size + 4 > _capacity)
			{
				Grow();
			}
			
			byte v1 = (byte)((value & 0xFF000000) >> 24);
			byte v2 = (byte)((value & 0x00FF0000) >> 16);
			byte v3 = (byte)((value & 0x0000FF00) >> 8);
			byte v4 = (byte)((value & 0x000000FF) >> 0);
		
			// write data
			_buffer[_size++] = v1;
			_buffer[_size++] = v2;
			_buffer[_size++] = v3;
			_buffer[_size++] = v4;
		}

		public void WriteInt(int value)
		{
			while(_size + 4 > _capacity)
			{
				Grow();
			}

			// The uint cast avoids sign extension when the bytes are split.
			byte v1 = (byte)(((uint)value & 0xFF000000) >> 24);
			byte v2 = (byte)(((uint)value & 0x00FF0000) >> 16);
			byte v3 = (byte)(((uint)value & 0x0000FF00) >> 8);
			byte v4 = (byte)(((uint)value & 0x000000FF) >> 0);
		
			// write data
			_buffer[_size++] = v1;
			_buffer[_size++] = v2;
			_buffer[_size++] = v3;
			_buffer[_size++] = v4;
		}

		public void Clear()
		{
			// Clear only resets the size, so old bytes stay in the buffer until they are
			// overwritten.
			_size = 0;
		}
        
		#endregion
  
	}
}
