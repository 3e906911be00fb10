/*
 * A growable array of rows that tracks Size separately from capacity. Add and Insert grow the
 * buffer before writing, inserts open a gap with ShiftRight, and removals close it with ShiftLeft.
 * The indexer and Buffer expose the whole backing array, including slots past Size.
 */
using System;

namespace Xceed.Pdf.Layout.Grid
{
	public class RowCollection
	{
		private Row[] _buffer;
		private int _size;
		private int _capacity;
		/// <summary>
		/// Zero means the buffer doubles on each growth; any other value is added as a fixed step.
		/// </summary>
		private int _growCapacity;

		public RowCollection() : this(10)
		{
		}

		public RowCollection(int capacity)
		{
			_capacity     = capacity;
			_growCapacity = 0;
			_buffer       = new Row[capacity];
			_size         = 0;
		}

		public Row[] Buffer
		{
			get
			{
				return _buffer;
			}
		}

		public int Size
		{
			get
			{
				return _size;
			}
		}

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
		/// Only the array bounds are checked, so an index between Size and the capacity reads or
		/// writes an unused slot.
		/// </summary>
		public Row this[int index]
		{
			get
			{
				return _buffer[index];
			}

			set
			{
				_buffer[index] = value;
			}
		}

		/// <summary>
		/// With _growCapacity zero, a capacity of 10 becomes 20 and a capacity of 0 becomes 1. Only
		/// the first _size entries are copied into the new array.
		/// </summary>
		private void Grow()
		{
			if (_growCapacity == 0)
			{
				_capacity += (_capacity > 0) ? _capacity : 1;
			}
			else
			{
				_capacity += _growCapacity;
			}

			Row[] newBuffer = new Row[_capacity];

			for (int i = 0; i < _size; i++)
			{
				newBuffer[i] = _buffer[i];
			}

			_buffer = newBuffer;
		}

		/// <summary>
		/// Copies from the end backward so no row is overwritten before it moves. With size 3,
		/// ShiftRight(1, 1) moves slot 2 to 3, then slot 1 to 2, nulls slot 1 and sets size to 4.
		/// The caller must already have grown the capacity.
		/// </summary>
		private void ShiftRight(int index, int shift)
		{
			int j = 0;

			while (_size - j > index)
			{
				j++;

				_buffer[_size + shift - j] = _buffer[_size - j];
				_buffer[_size - j]         = null;
			}

			_size += shift;
		}

		/// <summary>
		/// Copies each element at dest down to src while both indexes are inside Size. Remove(1) on
		/// five rows copies 2→1, 3→2 and 4→3, so count is 3 and Size becomes 2 − 1 + 3 = 4. A range
		/// running past the end just truncates, and a negative result is clamped to zero.
		/// </summary>
		private void ShiftLeft(int index, int shift)
		{
			int src  = index - shift;
			int dest = index;

			int j = src;

			int count = 0;

			while (j < _size)
			{
				if ( (src >= 0) && (src < _size) && (dest >= 0) && (dest < _size) )
				{
					_buffer[src] = _buffer[dest];

					count++;
				}

				src++;
				dest++;

				j++;
			}

			_size = index - shift + count;

			if (_size < 0)
			{
				_size = 0;
			}
		}

		public int Add(Row value)
		{
			if (_size >= _capacity)
			{
				Grow();
			}

			_buffer[_size] = value;
			_size++;

			return _size - 1;
		}

		public void Add(Row[] buffer)
		{
			Add(buffer, 0, buffer.Length);
		}

		public void Add(Row[] buffer, int size)
		{
			Add(buffer, 0, size);
		}

		/// <summary>
		/// The end is clamped to buffer.Length, so offset 2 with size 10 on a five-element array
		/// copies three rows.
		/// </summary>
		public void Add(Row[] buffer, int offset, int size)
		{
			int i    = offset;
			int last = buffer.Length;

			if (last > offset + size)
			{
				last = offset + size;
			}

			while (_size + last - i > _capacity)
			{
				Grow();
			}

			for (; i < last; i++)
			{
				_buffer[_size] = buffer[i];
				_size++;
			}
		}

		public void Insert(Row value, int index)
		{
			if (index >= _size)
			{
				Add(value);

				return;
			}

			if (_size >= _capacity)
			{
				Grow();
			}

			ShiftRight(index, 1);

			_buffer[index] = value;
		}

		public void Insert(Row[] buffer, int index)
		{
			Insert(buffer, 0, buffer.Length, index);
		}

		public void Insert(Row[] buffer, int size, int index)
		{
			Insert(buffer, 0, size, index);
		}

		public void Insert(Row[] buffer, int offset, int size, int index)
		{
			if (index >= _size)
			{
				Add(buffer, offset, size);

				return;
			}

			int i    = offset;
			int last = buffer.Length;

			if (last > offset + size)
			{
				last = offset + size;
			}

			while (_size + last - i > _capacity)
			{
				Grow();
			}

			ShiftRight(index, last - i);

			for (; i < last; i++)
			{
				_buffer[index] = buffer[i];
				index++;
			}
		}

		public void Remove(int index)
		{
			ShiftLeft(index + 1, 1);
		}

		public void Remove(int index, int count)
		{
			ShiftLeft(index + count, count);
		}

		public void Clear()
		{
			for (int i = 0; i < _size; i++)
			{
				_buffer[i] = null;
			}

			_size = 0;
		}
	}
}
