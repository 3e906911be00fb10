/*
 * Holds Attribute objects in a growable array whose first Size slots are live, and adds a separate
 * case-insensitive lookup by name. Add and Insert grow the array before ShiftRight opens a gap,
 * and Remove closes gaps through ShiftLeft, so Size and the array stay in step. The name table is
 * only a snapshot taken by UpdateHash, so HashItem returns null before that call and does not see
 * attributes added or removed afterwards.
 */
using System;

namespace Xceed.Pdf.Utils.Markup
{
	public class AttributeCollection
	{
		public AttributeCollection() : this(10)
		{
		}

		public AttributeCollection(int capacity)
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new Attribute[capacity];
			_size = 0;
			_hash = null;
		}

		public Attribute[] Buffer
		{
			get { return _buffer; }
		}

		public Int32 Size
		{
			get { return _size; }
		}

		public int GrowCapacity
		{
			get { return _growCapacity; }
			set { _growCapacity = value; }
		}

		public Attribute this[int index]
		{
			get { return _buffer[index]; }
			set { _buffer[index] = value; }
		}


		/// <summary>
		/// With GrowCapacity 0 the capacity doubles (10 becomes 20, and 0 becomes 1 through the
		/// Max), otherwise it rises by GrowCapacity, e.g. 10 to 15 with 5.
		/// </summary>
		private void Grow()
		{
			if (_growCapacity == 0)
				_capacity = _capacity + Math.Max(_capacity, 1);
			else
				_capacity = _capacity + _growCapacity;

			Attribute[] buffer = new Attribute[_capacity];
			for (int i = 0; i < _size; i++)
				buffer[i] = _buffer[i];
			_buffer = buffer;
		}

		/// <summary>
		/// Moves the items at index and beyond right by shift, last one first so none is
		/// overwritten, nulls the vacated slots and adds shift to Size; the array must already hold
		/// Size+shift.
		/// </summary>
		private void ShiftRight(int index, int shift)
		{
			int count = 0;
			while (_size - count > index)
			{
				count++;
				_buffer[_size + shift - count] = _buffer[_size - count];
				_buffer[_size - count] = null;
			}

			_size += shift;
		}

		/// <summary>
		/// Example: with Size 4, Remove(1) calls ShiftLeft(2, 1), which copies slots 2 and 3 down
		/// to 1 and 2 and sets Size to 3.
		/// </summary>
		private void ShiftLeft(int index, int shift)
		{
			int pos = index - shift;
			int src = index;
			int count = pos;
			int cur = 0;

			while (count < _size)
			{
				if (pos >= 0 && pos < _size && src >= 0 && src < _size)
				{
					_buffer[pos] = _buffer[src];
					cur++;
				}
				pos++;
				src++;
				count++;
			}

			_size = index - shift + cur;
			if (_size < 0)
				_size = 0;
		}

		public int Add(Attribute value)
		{
			if (_size >= _capacity)
				Grow();

			_buffer[_size] = value;
			_size++;

			return _size -1;
		}

		public void Add(Attribute[] buffer)
		{
			Add(buffer, 0, buffer.Length);
		}

		public void Add(Attribute[] buffer, int size)
		{
			Add(buffer, 0, size);
		}

		/// <summary>
		/// Copies from offset up to the smaller of buffer.Length and offset+size, so buffer length
		/// 5, offset 1 and size 10 copy 4 items.
		/// </summary>
		public void Add(Attribute[] buffer, int offset, int size)
		{
			int i = offset;
			int count = buffer.Length;
			if (count > offset + size)
				count = offset + size;

			while (_size + count - i > _capacity)
				Grow();

			while (i < count)
			{
				_buffer[_size] = buffer[i];
				_size++;
				i++;
			}
		}

		public void Insert(Attribute value, int index)
		{
			if (index >= _size)
			{
				Add(value);
				return;
			}

			if (_size >= _capacity)
				Grow();

			ShiftRight(index, 1);
			_buffer[index] = value;
		}

		public void Insert(Attribute[] buffer, int index)
		{
			Insert(buffer, 0, buffer.Length, index);
		}

		public void Insert(Attribute[] buffer, int size, int index)
		{
			Insert(buffer, 0, size, index);
		}

		/// <summary>
		/// An index at or past Size appends instead of inserting.
		/// </summary>
		public void Insert(Attribute[] buffer, int offset, int size, int index)
		{
			if (index >= _size)
			{
				Add(buffer, offset, size);
				return;
			}

			int i = offset;
			int count = buffer.Length;
			if (count > offset +size)
				count = offset + size;

			while (_size + count - i > _capacity)
				Grow();

			ShiftRight(index, count - i);
			while (i < count)
			{
				_buffer[index] = buffer[i];
				index++;
				i++;
			}
		}

		public void Remove(int index)
		{
			ShiftLeft(index +1, 1);
		}

		public void Remove(int index, int count)
		{
			ShiftLeft(index + count, count);
		}

		public void Clear()
		{
			for (int i = 0; i < _size; i++)
				_buffer[i] = null;

			_size = 0;
		}

		/// <summary>
		/// Call after the last change; when lowercased names repeat, the later attribute wins, and
		/// attributes with a null Name are left out.
		/// </summary>
		public void UpdateHash()
		{
			_hash = new System.Collections.Hashtable(25);

			for (int i = 0; i < _size; i++)
			{
				Attribute item = _buffer[i];

				string name = item.Name;
				if (name != null)
				{
					name = name.ToLower();
					if (!_hash.ContainsKey(name))
						_hash.Add(name, item);
					else
						_hash[name] = item;
				}
			}
		}

		/// <summary>
		/// The lookup name is lowercased the same way, so "Width" finds "width".
		/// </summary>
		public Attribute HashItem(string name)
		{
			if (name == null)
				return null;

			name = name.ToLower();
			if (_hash != null)
				return (Attribute)_hash[name];

			return null;
		}

		private Attribute[] _buffer;

		private int _size;
		private int _capacity;
		private int _growCapacity;
		private System.Collections.Hashtable _hash;
	}
}
