/*
 * Holds the pages of one page-tree node in a growable array where only the first Size slots are
 * live. When there is an Owner, Add, Insert and the indexer setter set the page's Parent to that
 * node and add the page to the owner's Document before storing it. The array overloads skip both
 * steps. An insert that would overflow calls Grow first and then opens a gap with ShiftRight;
 * removals close the gap with ShiftLeft.
 */
using System;

namespace Xceed.Pdf
{
	public class PageCollection
	{
		public PageCollection() : this(10) {}
		public PageCollection(int capacity)
		{
			_owner = null;
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new Page[capacity];
			_size = 0;
		}

		public Pages Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}
		public Page[] Buffer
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
		public Page this[int index]
		{
			get
			{
				return _buffer[index];
			}
			// Replacing a slot re-parents and registers the new page but leaves the old page's
			// Parent unchanged.
			set
			{
				if (_owner != null)
				{
					value.Parent = _owner;
					_owner.Document.Add(value);
				}
				_buffer[index] = value;
			}
		}

		private void Grow()
		{
			// A grow step of 0 doubles the capacity (adding at least one slot); otherwise capacity rises by the step.
			if (_growCapacity == 0)
			{
				_capacity += Math.Max(_capacity, 1);
			} else {
				_capacity += _growCapacity;
			}
			Page[] buffer = new Page[_capacity];
			for (int i = 0; i < _size; i++)
			{
				buffer[i] = _buffer[i];
			}
			_buffer = buffer;
		}
		/// <summary>
		/// Works from the last live entry back to index, so each move lands in an empty or already
		/// moved slot. For example, size 4, index 2 and shift 1 move slot 3 to 4, then slot 2 to 3,
		/// and give size 5.
		/// </summary>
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
		/// Remove(i) calls this with index i + 1 and shift 1. For size 3 and i = 0 it copies slots
		/// 1 and 2 into 0 and 1, counts 2 copies and sets Size to 1 - 1 + 2 = 2.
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

		public int Add(Page value)
		{
			if (_owner != null)
			{
				value.Parent = _owner;
				_owner.Document.Add(value);
			}
			if (_size >= _capacity)
			{
				Grow();
			}
			_buffer[_size] = value;
			_size++;
			return _size - 1;
		}
		public void Add(Page[] buffer)
		{
			Add(buffer, 0, buffer.Length);
		}
		public void Add(Page[] buffer, int size)
		{
			Add(buffer, 0, size);
		}
		public void Add(Page[] buffer, int offset, int size)
		{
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
			
			while (from < to)
			{
				_buffer[_size] = buffer[from];
				_size++;
				from++;
			}
		}
		public void Insert(Page value, int index)
		{
			// An index at or past Size turns the insert into an append through Add.
			if (index >= _size)
			{
				Add(value);
				return;
			}
			if (_owner != null)
			{
				value.Parent = _owner;
				_owner.Document.Add(value);
			}
			if (_size >= _capacity)
			{
				Grow();
			}
			ShiftRight(index, 1);
			_buffer[index] = value;
		}
		public void Insert(Page[] buffer, int index)
		{
			Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(Page[] buffer, int size, int index)
		{
			Insert(buffer, 0, size, index);
		}
		public void Insert(Page[] buffer, int offset, int size, int index)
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
			// Grows until the whole clipped range fits, because ShiftRight writes past Size
			// without checking capacity.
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
		
		public int IndexOf(Page value)
		{
			for (int i = 0; i < _size; i++)
			{
				if (value == _buffer[i])
				{
					return i;
				}
			}
			return -1;
		}


		private Pages _owner;
		private Page[] _buffer;
		private int _size;
		private int _capacity;
		private int _growCapacity;
	}
}
