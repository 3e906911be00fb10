/*
 * Keeps FontLink references in order in an array that grows on demand, with Size counting the live
 * items at the front. Add and Insert go through Grow when room runs out. Insert opens space with
 * ShiftRight, and Remove compacts the list with ShiftLeft. Unlike the color and image link
 * collections, it keeps no lookup table.
 */
using System;

namespace Xceed.Pdf.Utils.Resources
{
	/// <summary>
	/// Summary description for FontLinkCollection.
	/// </summary>
	public class FontLinkCollection	{
		private FontLink[]     _buffer;
		private int            _size;
		private int            _capacity;
		private int            _growCapacity;

		public FontLinkCollection() : this(10) {}
		public FontLinkCollection(int capacity)
		{
			this._capacity = capacity;
			this._growCapacity = 0;
			this._buffer   = new FontLink[capacity];
			this._size     = 0;
		}

		//-----
		public FontLink[] Buffer {
			get { return(this._buffer); }
		}
		//-----
		public int Size {
			get { return(this._size); }
		}
		//-----
		public int GrowCapacity {
			get { return(this._growCapacity); }
			set { this._growCapacity = value; }
		}
		//-----
		public FontLink this[int index] {
			// There is no check against Size, so slots past Size but inside the array return stale
			// or null references.
			get { return(this._buffer[index]); }
			set { this._buffer[index] = value; }
		}

		//-----
		private void Grow()
		{
			if (this._growCapacity == 0)
				this._capacity += Math.Max(this._capacity, 1);
			else
				this._capacity += this._growCapacity;

			FontLink[] buffer = new FontLink[this._capacity];

			for (int i = 0; i < this._size; i++)
				buffer[i] = this._buffer[i];

			this._buffer = buffer;
		}
		//-----
		private void ShiftRight(int index, int shift)
		{
			int i = 0;

			while (this._size - i > index)
			{
				i++;
				// Each item moves up by shift and its old slot is nulled; the slots from index to
				// index + shift - 1 are left for the caller to fill.
				this._buffer[this._size+shift - i] = this._buffer[this._size - i];
				this._buffer[this._size        - i] = null;
			}

			this._size += shift;
		}
		//-----
		private void ShiftLeft(int index, int shift)
		{
			int oldIndex = index-shift;
			int newIndex = index;
			int diff     = oldIndex;
			int effectif = 0;

			while (diff < this._size)
			{
				if ((oldIndex >= 0) && (oldIndex < this._size) && (newIndex >= 0) && (newIndex < this._size))
				{
					// Copies from source newIndex down to destination oldIndex, shift slots lower;
					// a move whose source is at or past Size is skipped and not counted.
					this._buffer[oldIndex] = this._buffer[newIndex];
					effectif++;
				}

				oldIndex++;
				newIndex++;
				diff++;
			}

			// Remove(3, 5) on a list of Size 5 copies nothing and sets Size to 8 - 5 + 0 = 3,
			// which cuts off the tail.
			this._size = index - shift + effectif;

			if (this._size < 0)
				this._size = 0;
		}

		//-----
		public int Add(FontLink value)
		{
			if (this._size >= this._capacity)
				this.Grow();

			this._buffer[this._size] = value;
			this._size++;

			return(this._size-1);
		}
		public void Add(FontLink[] buffer)
		{
			this.Add(buffer, 0, buffer.Length);
		}
		public void Add(FontLink[] buffer, int size)
		{
			this.Add(buffer, 0, size);
		}
		public void Add(FontLink[] buffer, int offset, int size)
		{
			int i = offset;
			int j = buffer.Length;
			if (j > offset+size)
				j = offset + size;

			// With capacity 10, Size 8 and 5 new items, one doubling to 20 is enough.
			while (this._size + j - i > this._capacity)
				this.Grow();

			while (i < j)
			{
				this._buffer[this._size] = buffer[i];
				this._size++;
				i++;
			}
		}
		//-----
		public void Insert(FontLink value, int index)
		{
			if (index >= this._size)
			{
				this.Add(value);
				return;
			}

			// Space is checked before ShiftRight because the shift writes to slot Size.
			if (this._size >= this._capacity)
				this.Grow();

			this.ShiftRight(index, 1);

			this._buffer[index] = value;
		}
		public void Insert(FontLink[] buffer, int index)
		{
			this.Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(FontLink[] buffer, int size, int index)
		{
			this.Insert(buffer, 0, size, index);
		}
		public void Insert(FontLink[] buffer, int offset, int size, int index)
		{
			if (index >= this._size)
			{
				this.Add(buffer, offset, size);
				return;
			}

			int i = offset;
			int j = buffer.Length;
			if (j > offset+size)
				j = offset + size;

			while (this._size + j - i > this._capacity)
				this.Grow();

			this.ShiftRight(index, j - i);
			while (i < j)
			{
				this._buffer[index] = buffer[i];
				index++;
				i++;
			}
		}
		//-----
		public void Remove(int index)
		{
			this.ShiftLeft(index+1, 1);
		}
		public void Remove(int index, int count)
		{
			this.ShiftLeft(index+count, count);
		}
		//-----
		public void Clear()
		{
			// erase references
			for (int i = 0; i < this._size; i++)
				this._buffer[i] = null;

			this._size = 0;
		}
	}
}
