/*
 * Directory holds one table-directory entry of a TrueType font: a four-byte tag, a checksum, an
 * offset and a length, which Load reads in that order. DirectoryCollection keeps these entries in
 * a growable array, where Size counts the live entries at the front and _capacity tracks the array
 * length. Add and Insert grow the array before writing, Insert and Remove shift the tail, and
 * IndexOf finds the first entry with a given tag.
 */
using System;
using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.TrueType
{
	public class Directory
	{
		private byte[] _tag;
		private uint _checksum;
		private uint _offset;
		private uint _length;
		public byte[] Tag
		{
			get
			{
				return this._tag;
			}
			set
			{
				this._tag = value;
			}
		}
		public uint Checksum
		{
			get
			{
				return this._checksum;
			}
			set
			{
				this._checksum = value;
			}
		}
		public uint Offset
		{
			get
			{
				return this._offset;
			}
			set
			{
				this._offset = value;
			}
		}
		public uint Length
		{
			get
			{
				return this._length;
			}
			set
			{
				this._length = value;
			}
		}
		public Directory()
		{
			this._tag = null;
			this._checksum = 0u;
			this._offset = 0u;
			this._length = 0u;
		}
		/// <summary>
		/// Reads a four-byte tag block followed by three unsigned ints, so the stream must sit at
		/// the start of an entry.
		/// </summary>
		public void Load(InputStream stream)
		{
			this._tag = stream.ReadBlock(4);
			this._checksum = stream.ReadUnsignedInt();
			this._offset = stream.ReadUnsignedInt();
			this._length = stream.ReadUnsignedInt();
		}
	}
	public class DirectoryCollection
	{
		private Directory[] _buffer;
		private int _size;
		private int _capacity;
		/// <summary>
		/// Zero means each growth doubles the capacity; any other value is added as a fixed step.
		/// </summary>
		private int _growCapacity;
		/// <summary>
		/// Returns the backing array itself, so slots from Size upward can hold null or entries
		/// left behind by removals.
		/// </summary>
		public Directory[] Buffer
		{
			get
			{
				return this._buffer;
			}
		}
		public int Size
		{
			get
			{
				return this._size;
			}
		}
		public int GrowCapacity
		{
			get
			{
				return this._growCapacity;
			}
			set
			{
				this._growCapacity = value;
			}
		}
		/// <summary>
		/// Starts with room for 10 entries.
		/// </summary>
		public DirectoryCollection() : this(10)
		{
		}
		public DirectoryCollection(int capacity)
		{
			this._capacity = capacity;
			this._growCapacity = 0;
			this._buffer = new Directory[capacity];
			this._size = 0;
		}
		/// <summary>
		/// Bounds come from the array, not from Size, so slots past Size can be read or written
		/// without error and without changing Size.
		/// </summary>
		public Directory this[int index]
		{
			get
			{
				return this._buffer[index];
			}
			set
			{
				this._buffer[index] = value;
			}
		}
		/// <summary>
		/// With capacity 10, a growth step of 0 gives 20 and a step of 4 gives 14. Math.Max keeps a
		/// zero capacity from staying zero.
		/// </summary>
		private void Grow()
		{
			if (this._growCapacity == 0)
			{
				this._capacity += Math.Max(this._capacity, 1);
			}
			else
			{
				this._capacity += this._growCapacity;
			}
			Directory[] newBuffer = new Directory[this._capacity];
			for (int i = 0; i < this._size; i++)
			{
				newBuffer[i] = this._buffer[i];
			}
			this._buffer = newBuffer;
		}
		/// <summary>
		/// Moves entries from the top down, so each one is copied before its slot is overwritten,
		/// and nulls each vacated slot. The caller must already have room for Size plus shift: with
		/// Size 5, index 2 and shift 1, entries 4, 3 and 2 each move up one and Size becomes 6.
		/// </summary>
		private void ShiftRight(int index, int shift)
		{
			int moved = 0;
			while (this._size - moved > index)
			{
				moved++;
				this._buffer[this._size + shift - moved] = this._buffer[this._size - moved];
				this._buffer[this._size - moved] = null;
			}
			this._size += shift;
		}
		/// <summary>
		/// Copies each entry from index onward to a position shift places lower, which drops the
		/// shift entries just before index. Remove(1) on four entries calls this with 2 and 1:
		/// entries 2 and 3 move to slots 1 and 2, Size becomes 2 - 1 + 2 = 3, and slot 3 keeps its
		/// old reference.
		/// </summary>
		private void ShiftLeft(int index, int shift)
		{
			int target = index - shift;
			int source = index;
			int position = target;
			int copied = 0;
			while (position < this._size)
			{
				// A copy happens, and counts toward the new Size, only when both positions lie
				// inside 0 to Size - 1.
				if (target >= 0 && target < this._size && source >= 0 && source < this._size)
				{
					this._buffer[target] = this._buffer[source];
					copied++;
				}
				target++;
				source++;
				position++;
			}
			this._size = index - shift + copied;
			if (this._size < 0)
			{
				this._size = 0;
			}
		}
		public int Add(Directory value)
		{
			if (this._size >= this._capacity)
			{
				this.Grow();
			}
			this._buffer[this._size] = value;
			this._size++;
			return this._size - 1;
		}
		public void Add(Directory[] buffer)
		{
			this.Add(buffer, 0, buffer.Length);
		}
		public void Add(Directory[] buffer, int size)
		{
			this.Add(buffer, 0, size);
		}
		/// <summary>
		/// The count is clipped to the end of the source array. For a five-entry buffer with offset
		/// 2 and size 10, only entries 2 to 4 are copied, and a negative size copies nothing.
		/// </summary>
		public void Add(Directory[] buffer, int offset, int size)
		{
			int current = offset;
			int end = buffer.Length;
			if (end > offset + size)
			{
				end = offset + size;
			}
			while (this._size + end - current > this._capacity)
			{
				this.Grow();
			}
			while (current < end)
			{
				this._buffer[this._size] = buffer[current];
				this._size++;
				current++;
			}
		}
		public void Insert(Directory value, int index)
		{
			// An index at or past Size appends the value at the end instead of leaving a gap.
			if (index >= this._size)
			{
				this.Add(value);
				return;
			}
			// Grows first because ShiftRight writes to slot Size.
			if (this._size >= this._capacity)
			{
				this.Grow();
			}
			this.ShiftRight(index, 1);
			this._buffer[index] = value;
		}
		public void Insert(Directory[] buffer, int index)
		{
			this.Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(Directory[] buffer, int size, int index)
		{
			this.Insert(buffer, 0, size, index);
		}
		public void Insert(Directory[] buffer, int offset, int size, int index)
		{
			if (index >= this._size)
			{
				this.Add(buffer, offset, size);
				return;
			}
			int current = offset;
			int end = buffer.Length;
			if (end > offset + size)
			{
				end = offset + size;
			}
			while (this._size + end - current > this._capacity)
			{
				this.Grow();
			}
			// Opens a gap exactly as wide as the clipped count, which the loop below fills from
			// index upward.
			this.ShiftRight(index, end - current);
			while (current < end)
			{
				this._buffer[index] = buffer[current];
				index++;
				current++;
			}
		}
		public void Remove(int index)
		{
			this.ShiftLeft(index + 1, 1);
		}
		public void Remove(int index, int count)
		{
			this.ShiftLeft(index + count, count);
		}
		public void Clear()
		{
			for (int i = 0; i < this._size; i++)
			{
				this._buffer[i] = null;
			}
			this._size = 0;
		}
		/// <summary>
		/// Linear scan that returns the first entry whose tag matches by Utils.Equal, or -1 when
		/// none does.
		/// </summary>
		public int IndexOf(byte[] tag)
		{
			for (int i = 0; i < this._size; i++)
			{
				Directory directory = this._buffer[i];
				if (Utils.Equal(directory.Tag, tag))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
