/*
 * Holds Scanner objects in a growable array whose first Size slots are live; Reader fills one with
 * its escape scanners and walks it by index. Add and Insert grow the array before ShiftRight opens
 * a gap, and Remove closes gaps through ShiftLeft.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class ScannerCollection
	{
		public ScannerCollection() : this(10)
		{
		}

		public ScannerCollection(int capacity)
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new Scanner[capacity];
			_size = 0;
		}

		public Scanner[] Buffer
		{
			get { return _buffer; }
		}

		public int Size
		{
			get { return _size; }
		}

		public int GrowCapacity
		{
			get { return _growCapacity; }
			set { _growCapacity = value; }
		}

		public Scanner this[int index]
		{
			get { return _buffer[index]; }
			set { _buffer[index] = value; }
		}


		/// <summary>
		/// With GrowCapacity 0 the capacity doubles (10 becomes 20, and 0 becomes 1 through the
		/// Max), otherwise it rises by GrowCapacity.
		/// </summary>
		private void Grow()
		{
			if (_growCapacity == 0)
				_capacity = _capacity + System.Math.Max(_capacity, 1);
			else
				_capacity = _capacity + _growCapacity;

			Scanner[] buffer = new Scanner[_capacity];
			for (int i = 0; i < _size; i++)
				buffer[i] = _buffer[i];
			_buffer = buffer;
		}

		/// <summary>
		/// Shifts the items at index and beyond right by shift, last one first, nulls the old slots
		/// and adds shift to Size; the array must already hold Size+shift.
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

		public int Add(Scanner value)
		{
			if (_size >= _capacity)
				Grow();

			_buffer[_size] = value;
			_size++;

			return _size -1;
		}

		public void Add(Scanner[] buffer)
		{
			Add(buffer, 0, buffer.Length);
		}

		public void Add(Scanner[] buffer, int size)
		{
			Add(buffer, 0, size);
		}

		/// <summary>
		/// Copies from offset up to the smaller of buffer.Length and offset+size, so buffer length
		/// 5, offset 1 and size 10 copy 4 items.
		/// </summary>
		public void Add(Scanner[] buffer, int offset, int size)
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

		public void Insert(Scanner value, int index)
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

		public void Insert(Scanner[] buffer, int index)
		{
			Insert(buffer, 0, buffer.Length, index);
		}

		public void Insert(Scanner[] buffer, int size, int index)
		{
			Insert(buffer, 0, size, index);
		}

		/// <summary>
		/// An index at or past Size appends instead of inserting.
		/// </summary>
		public void Insert(Scanner[] buffer, int offset, int size, int index)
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

		private Scanner[] _buffer;

		private int _size;
		private int _capacity;
		private int _growCapacity;
	}
}
