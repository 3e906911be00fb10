/*
 * Stores patterns in a growable array where only the first Size slots are live. Unlike the outline
 * and page collections it has no owner, so adding or inserting changes nothing but the array.
 * Inserts at or past Size become appends. Other inserts grow the array as needed and open a gap
 * with ShiftRight, and Remove closes gaps with ShiftLeft.
 */
using System;

namespace Xceed.Pdf
{
	public class PatternCollection
	{
		public PatternCollection() : this(10) {}
		public PatternCollection(int capacity)
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new Pattern[capacity];
			_size = 0;
		}

		public Pattern[] Buffer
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
		public Pattern this[int index]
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

		private void Grow()
		{
			// A step of 0 doubles the capacity, so with the default capacity of 10 the array goes
			// 10, 20, 40; a starting capacity of 0 becomes 1.
			if (_growCapacity == 0)
			{
				_capacity += Math.Max(_capacity, 1);
			} else {
				_capacity += _growCapacity;
			}
			Pattern[] buffer = new Pattern[_capacity];
			for (int i = 0; i < _size; i++)
			{
				buffer[i] = _buffer[i];
			}
			_buffer = buffer;
		}
		private void ShiftRight(int index, int shift)
		{
			int step = 0;
			while (_size - step > index)
			{
				step++;
				_buffer[_size + shift - step] = _buffer[_size - step];
				_buffer[_size - step] = null;
			}
			_size += shift;
		}
		/// <summary>
		/// Remove(index, count) calls this with index + count. For size 6, Remove(1, 2) copies
		/// slots 3..5 into 1..3 and sets Size to 3 - 2 + 3 = 4.
		/// </summary>
		private void ShiftLeft(int index, int shift)
		{
			int from = index - shift;
			int to = index;
			int step = from;
			int count = 0;
			while (step < _size)
			{
				if ((from >= 0) && (from < _size) && (to >= 0) && (to < _size))
				{
					_buffer[from] = _buffer[to];
					count++;
				}
				from++;
				to++;
				step++;
			}
			_size = index - shift + count;
			if (_size < 0)
			{
				_size = 0;
			}
		}

		public int Add(Pattern value)
		{
			if (_size >= _capacity)
			{
				Grow();
			}
			_buffer[_size] = value;
			_size++;
			return _size - 1;
		}
		public void Add(Pattern[] buffer)
		{
			Add(buffer, 0, buffer.Length);
		}
		public void Add(Pattern[] buffer, int size)
		{
			Add(buffer, 0, size);
		}
		public void Add(Pattern[] buffer, int offset, int size)
		{
			int from = offset;
			// The copied range ends at offset + size, clipped to the source array's length, so a
			// size past the end copies only the entries that exist.
			int to = buffer.Length;
			if (to > offset + size)
			{
				to = offset + size;
			} 
			while (_size + (to - from) > _capacity)
			{
				Grow();
			}
			
			while (from < to)
			{
				_buffer[_size] = buffer[from];
				_size++;
				from++;
			}
		}
		public void Insert(Pattern value, int index)
		{
			if (index >= _size)
			{
				Add(value);
				return;
			}
			// The array grows before the shift because ShiftRight writes one slot past the last
			// entry.
			if (_size >= _capacity)
			{
				Grow();
			}
			ShiftRight(index, 1);
			_buffer[index] = value;
		}
		public void Insert(Pattern[] buffer, int index)
		{
			Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(Pattern[] buffer, int size, int index)
		{
			Insert(buffer, 0, size, index);
		}
		public void Insert(Pattern[] buffer, int offset, int size, int index)
		{
			if (index >= _size)
			{
				Add(buffer, offset, size);
				return;
			}
			int from = offset;
			int to = buffer.Length;
			if (to > offset + size)
			{
				to = offset + size;
			} 
			while (_size + (to - from) > _capacity)
			{
				Grow();
			}
			ShiftRight(index, to - from);
			while (from < to)
			{
				_buffer[index] = buffer[from];
				index++;
				from++;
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
		

		private Pattern[] _buffer;
		private int _size;
		private int _capacity;
		private int _growCapacity;
	}
}
