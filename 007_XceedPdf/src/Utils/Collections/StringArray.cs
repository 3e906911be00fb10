/*
 * Keeps strings in a growable array, with single-item and range Add, Insert and Remove by
 * position. Growth doubles the capacity, or adds GrowCapacity when nonzero, and copies the used
 * slots into a new array. Insert makes room with ShiftRight and Remove closes gaps with ShiftLeft;
 * both adjust Size themselves. Sort orders the used slots in place with repeated neighbour swaps.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class StringArray
	{
		private string[] _buffer;
		private int _size;
		private int _capacity;
		private int _growCapacity;

		#region public StringArray()
		public StringArray() : this(10)
		{
		}
		#endregion

		#region public StringArray(int capacity)
		public StringArray(int capacity)
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new string[capacity];
			_size = 0;
		}
		#endregion

		public string[] Buffer { get { return _buffer; } }

		public int Size { get { return _size; } }
		public int GrowCapacity { get { return _growCapacity; } set { _growCapacity = value; } }

		public string this[int index]
		{
			get { return _buffer[index]; }
			set { _buffer[index] = value; }
		}

		#region private void Grow()
		private void Grow()
		{
			if (_growCapacity == 0)
				_capacity = _capacity + Math.Max(_capacity, 1);
			else
				_capacity = _capacity + _growCapacity;

			string[] temp = new string[_capacity];
			for (int index = 0; index < _size; index++)
				temp[index] = _buffer[index];
			_buffer = temp;
		}
    #endregion
		
		#region private void ShiftRight(int index, int shift)
		/// <summary>
		/// Moves slots from index onward shift places to the right, starting at the last, nulling
		/// each vacated slot, and then adds shift to Size. Callers must grow the capacity first.
		/// Example with 3 items, index 0 and shift 2: slot 4 gets slot 2, slot 3 gets slot 1, slot
		/// 2 gets slot 0, and Size becomes 5.
		/// </summary>
		private void ShiftRight(int index, int shift)
		{
			int shiftCount = 0;
			while( (_size - shiftCount) > index )
			{
				shiftCount++;
				_buffer[_size+shift-shiftCount] = _buffer[_size-shiftCount];
				_buffer[_size-shiftCount] = null;
			}
			_size += shift;
		}
		#endregion

		#region private void ShiftLeft(int index, int shift)
		/// <summary>
		/// Copies slots from index onward down to index minus shift, counting in-range copies. It
		/// then sets Size to index minus shift plus that count, never below 0. Example: Remove(1,
		/// 2) on 5 items calls ShiftLeft(3, 2), copies slots 3 and 4 to 1 and 2, and Size becomes 3
		/// - 2 + 2 = 3.
		/// </summary>
		private void ShiftLeft(int index, int shift)
		{
			int writePos = (index - shift);
			int readPos = index;
			int pos = writePos;
			int count = 0;
			while (pos < _size)
			{
				if (writePos >= 0 && writePos < _size && readPos >= 0 && readPos < _size)
				{
					_buffer[writePos] = _buffer[readPos];
					count++;
				}
				writePos++;
				readPos++;
				pos++;
			}
			_size = (index - shift + count);
			if (_size < 0)
				_size = 0;
		}
		#endregion

		#region public int Add(string value)
		public int Add(string value)
		{
			if (_size >= _capacity)
				Grow();
			_buffer[_size] = value;
			_size++;
			return (_size - 1);
		}
		#endregion

		#region public void Add(string[] buffer)
		public void Add(string[] buffer)
		{
			this.Add(buffer, 0, buffer.Length);
		}
		#endregion

		#region public void Add(string[] buffer, int size)
		public void Add(string[] buffer, int size)
		{
			this.Add(buffer, 0, size);
		}
		#endregion

		#region public void Add(string[] buffer, int offset, int size)
		/// <summary>
		/// Copies buffer from offset up to offset plus size, clamped to the buffer's length.
		/// Example: with 8 items in capacity 10 and 5 to add, 8 + 5 &gt; 10, so the array grows
		/// once to 20 before copying.
		/// </summary>
		public void Add(string[] buffer, int offset, int size)
		{
			int position = offset;
			int max = buffer.Length;
			if (max > (offset + size))
				max = (offset + size);

			// Grows repeatedly because one doubling may not fit a large range.
			while ((_size + max - position) > _capacity)
				this.Grow();

			while (position < max)
			{
				_buffer[_size] = buffer[position];
				_size++;
				position++;
			}
		}
		#endregion

		#region public void Insert(string value, int index)
		/// <summary>
		/// An index at or past the end appends instead.
		/// </summary>
		public void Insert(string value, int index)
		{
			if (index >= _size)
				this.Add(value);
			else
			{
				if (_size >= _capacity)
					Grow();

				ShiftRight(index, 1);
				_buffer[index] = value;
			}
		}
		#endregion

		#region public void Insert(string[] buffer, int index)
		public void Insert(string[] buffer, int index)
		{
			this.Insert(buffer, 0, buffer.Length, index);
		}
		#endregion

		#region public void Insert(string[] buffer, int size, int index)
		public void Insert(string[] buffer, int size, int index)
		{
			this.Insert(buffer, 0, size, index);
		}
		#endregion

    #region public void Insert(string[] buffer, int offset, int size, int index)
		public void Insert(string[] buffer, int offset, int size, int index)
		{
			if (index >= _size)
				this.Add(buffer, offset, size);
			else
			{
				int position = offset;
				int max = buffer.Length;
				if (max > (offset + size))
					max = (offset + size);

				while ((_size + max - position) > _capacity)
					this.Grow();

				// Opens a gap as wide as the clamped range before copying into it.
				ShiftRight(index, max - position);

				while (position < max)
				{
					_buffer[index] = buffer[position];
					index++;
					position++;
				}
			}
		}
		#endregion

		#region public void Remove(int index)
		public void Remove(int index)
		{
			ShiftLeft(index + 1, 1);
		}
		#endregion

		#region public void Remove(int index, int count)
		public void Remove(int index, int count)
		{
			ShiftLeft(index + count, count);
		}
		#endregion

		#region public void Clear()
		public void Clear()
		{
			_size = 0;
		}
		#endregion

		#region public void Sort()
		/// <summary>
		/// Repeats passes over neighbouring pairs until a pass swaps nothing. Strings compare with
		/// CompareTo, which is culture-sensitive, and a string followed by null is swapped with it,
		/// so nulls end up before all strings. Example: b, null, a becomes null, a, b.
		/// </summary>
		public void Sort()
		{
			if (_size < 2)
				return;

			bool tosort = false;
			while (!tosort)
			{
				tosort = true;
				for (int index = 0, max = _size - 1; index < max; index++)
				{
					string value = _buffer[index];
					string valueNext = _buffer[index + 1];
					if (value != null)
					{
						if (valueNext == null || value.CompareTo(valueNext) > 0)
						{
							_buffer[index] = valueNext;
							_buffer[index + 1] = value;
							tosort = false;
						}
					}
				}
			}
		}
		#endregion
	}
}
