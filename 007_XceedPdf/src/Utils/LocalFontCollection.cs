using System;
using System.Drawing;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Utils
{
	/// <summary>
	/// Represents a collection of LocalFont objects.
	/// </summary>
	public class LocalFontCollection
	{
		/// <summary>
		/// Slots from _size up to the capacity are unused.
		/// </summary>
		private LocalFont[] _buffer;
		private int _size;
		private int _capacity;
		private int _growCapacity;

		#region Constructors

		public LocalFontCollection() : this(10)
		{
		}

		public LocalFontCollection(int capacity)
		{
			_capacity = capacity;
			_growCapacity = 0;

			_buffer = new LocalFont[capacity];
			_size = 0;
		}

		#endregion

		#region Properties
    
        /// <summary>
		/// Buffer of objects
		/// </summary>
		public LocalFont[] Buffer
		{
			get
			{
				return _buffer;
			}
		}
		
		/// <summary>
		/// Used capacity of the buffer (amount of objects in the buffer)
		/// </summary>
		public int Size
		{
			get
			{
				return _size;
			}
		}
		
		/// <summary>
		/// Used value when growing the buffer (number of objects ad to be added)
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
        /// Gets or sets element from certain position.
        /// </summary>
        /// <param name="index">Index of the element</param>
        /// <returns>Element from the index position of from thrown exception</returns>
        public LocalFont this[int index]
        {
            get
            {
                // The index is not checked against Size, so slots past the end return null rather
                // than throwing.
                return _buffer[index];
            }
            set
            {
                _buffer[index] = value;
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
				// Doubles when GrowCapacity is 0; a collection built with capacity 0 grows to
				// 1.
				_capacity += Math.Max(_capacity, 1);
			}
			else
			{
				_capacity += _growCapacity;
			}
			LocalFont[] newBuffer = new LocalFont[_capacity];

			// file new buffer
			for(int i = 0; i < _size; i++)
			{
				newBuffer[i] = _buffer[i];
			}

			// replace by grown buffer
			_buffer = newBuffer;
		}

		/// <summary>
		/// Shifts a buffer to the right. This means that space on a specified place is created for the other element. 
		/// This methods is used when an element is added in some space of the buffer.
		/// </summary>
		/// <param name="index">Index on the space to be created</param>
		/// <param name="shift">Space size (in elements) to be created</param>
		private void ShiftRight(int index, int shift)
		{
			// Moves elements from the end backward, so none is overwritten before it is copied.
			// The caller must already have capacity for _size plus shift.
			int i = 0;
			while(_size - i > index)
			{
				i++;
				_buffer[_size + shift - i] = _buffer[_size - i];
				_buffer[_size - i] = null; // make it null (it is easier for debugging)
			}

			// new size
			_size += shift;
		}

		/// <summary>
		/// Shifts a buffer to the left. This means that the space from a specified place is deleted and elements are moved 
		/// on it's place. Note: Method doesn't return shifted out elements.
		/// </summary>
		/// <param name="index">Index of the first element to be deleted</param>
		/// <param name="shift">Space size (in elements - number of objects to be removed) to be created</param>
		private void ShiftLeft(int index, int shift)
		{
			// Elements from index onward move down by shift. For example, size 5 with index 3 and
			// shift 1 moves items 3 and 4 to 2 and 3, giving size 4.
			int into = index - shift;
			int from = index;
		
			int i = into;
			int shifted = 0;
			for(; i < _size; i++)
			{
				// Out-of-range pairs are skipped, so a removal past the end only shrinks the size.
				if(into >= 0 && into < _size && from >= 0 && from < _size)
				{
					_buffer[into] = _buffer[from];
						
					// count
					shifted++;
				}

				into++;
				from++;
			}

			// new size
			_size = index - shift + shifted;
			// Clamps the size when the shift was larger than the index.
			if(_size < 0)
			{
				_size = 0;
			}
		}

		/// <summary>
		/// Appends an object to buffer.
		/// </summary>
		/// <param name="value">Object to be added to buffer</param>
		public int Add(LocalFont value)
		{
			if(_size >= _capacity)
			{
				// grow
				Grow();
			}

			// write data
			_buffer[_size] = value;
			_size++;

			// Returns the index of the new element.
			return _size - 1;
		}

        /// <summary>
        /// Appends an array of new objects to buffer.
        /// </summary>
        /// <param name="buffer">Objects from which the data are to be added</param>
		public void Add(LocalFont[] buffer)
        {
			Add(buffer, 0, buffer.Length);
		}

        /// <summary>
		/// Adds new objects to buffer - on specific position.
		/// </summary>
		/// <param name="buffer">Objects from which the data are to be added</param>
		/// <param name="size">Size to add from the beginning</param>
		public void Add(LocalFont[] buffer, int size)
        {
			Add(buffer, 0, size);
		}

		/// <summary>
		/// Adds new objects to buffer - on specific position.
		/// </summary>
		/// <param name="buffer">Objects from which the data are to be added</param>
		/// <param name="offset">Offset in the source data buffer</param>
		/// <param name="size">Size to add from offset</param>
		public void Add(LocalFont[] buffer, int offset, int size)
        {
			int start = offset;
			int end = buffer.Length;

			if(end > offset + size)
			{
				end = offset + size;
			}

			while(_size + end - start > _capacity)
			{
				// grow
				Grow();
			}

			// write all data
			for(; start < end; start++) 
			{
				_buffer[_size] = buffer[start];
				_size++;
			}
		}

		/// <summary>
		/// Inserts an object to the buffer.
		/// </summary>
		/// <param name="value">Object to be inserted to buffer</param>
		/// <param name="index">Index where object is to be inserted</param>
		public void Insert(LocalFont value, int index)
		{
            // An index at or past the end appends instead.
            if(index >= _size)
            {
                Add(value);
                return;
            }

			// Growth must happen before the shift, because ShiftRight writes at _size.
			if(_size >= _capacity)
			{
				// grow
				Grow();
			}
            
			// shift to right
			ShiftRight(index, 1);

			// insert new object
			_buffer[index] = value;
		}

		/// <summary>
		/// Inserts an array of objects to the buffer.
		/// </summary>
		/// <param name="buffer">Objects from which the data are to be added</param>
		/// <param name="index">Index where the objects are to be inserted</param>
		public void Insert(LocalFont[] buffer, int index)
        {
			Insert(buffer, 0, buffer.Length, index);
		}

		/// <summary>
		/// Inserts a specified number of objects to the buffer.
		/// </summary>
		/// <param name="buffer">Objects from which the data are to be added</param>
		/// <param name="size">Number of objects to insert</param>
		/// <param name="index">Index where the objects are to be inserted</param>
		public void Insert(LocalFont[] buffer, int size, int index)
        {
			Insert(buffer, 0, size, index);
		}

		/// <summary>
		/// Inserts an array of objects to the buffer.
		/// </summary>
		/// <param name="buffer">Objects from which the data are to be added</param>
		/// <param name="offset">Offset in the source data buffer</param>
		/// <param name="size">Amount of items to be inserted to buffer</param>
		/// <param name="index">Index where the objects are to be inserted</param>
		public void Insert(LocalFont[] buffer, int offset, int size, int index)
        {
            if(index >= _size)
            {
                Add(buffer, offset, size);
                return;
            }

			int start = offset;
			int end = buffer.Length;

			if(end > offset + size)
			{
				end = offset + size;
			}

			// Makes room for the whole inserted block before the shift.
			while(_size + end - start > _capacity)
			{
				// grow
				Grow();
			}
            
			// shift to right
			ShiftRight(index, end - start);

			// insert new object
			for(; start < end; start++) 
			{
				_buffer[index] = buffer[start];
				index++;
			}
		}

		/// <summary>
		/// Removes an item from buffer.
		/// </summary>
		/// <param name="index">Index of the item to be deleted</param>
        public void Remove(int index)
        {
            // Removing the item at index means shifting down the items that follow it.
            ShiftLeft(index+1, 1);
        }

        /// <summary>
        /// Removes a specified number of items from buffer from the specified position.
        /// </summary>
        /// <param name="index">Index of the first item to be deleted</param>
        /// <param name="count">Number of items to be removed (from buffer)</param>
        public void Remove(int index, int count)
        {
            ShiftLeft(index+count, count);
        }
    
		public void Clear()
		{
			for(int i = 0; i < _size; i++)
			{
				// Slots are nulled so the fonts are no longer referenced.
				_buffer[i] = null;
			}
			_size = 0;
		}

		#endregion
  
	}
}
