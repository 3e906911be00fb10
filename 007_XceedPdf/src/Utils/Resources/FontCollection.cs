/*
 * Stores System.Drawing.Font references in order in a growable array, with Size counting the live
 * front slots. Add and Insert grow the array through Grow when needed. Insert moves later items up
 * with ShiftRight, and Remove moves them down with ShiftLeft. Reads through the indexer that fall
 * outside the list return the first slot.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
	using Font = System.Drawing.Font;
	/// <summary>
	/// Summary description for FontCollection.
	/// </summary>
	public class FontCollection	{
		private Font[]  _buffer;
		private int     _size;
		private int     _capacity;
		private int     _growCapacity;

		public FontCollection() : this(10) {}
		public FontCollection(int capacity)
		{
			this._capacity = capacity;
			this._growCapacity = 0;
			this._buffer   = new Font[capacity];
			this._size     = 0;
		}

		//-----
		public Font[] Buffer {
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
		public Font this[int index] {
			get {
				// Index 5 on a list of Size 3 returns slot 0, which is null if nothing was stored
				// there.
				if ((index >= 0) && (index < this._size))
					return(this._buffer[index]);
				return(this._buffer[0]);
			}
			set { this._buffer[index] = value; }
		}

		//-----
		private void Grow()
		{
			// GrowCapacity 0 doubles the capacity, so the default of 10 goes to 20 and then 40,
			// and a capacity of 0 first becomes 1. A positive GrowCapacity is added each time
			// instead.
			if (this._growCapacity == 0)
				this._capacity += Math.Max(this._capacity, 1);
			else
				this._capacity += this._growCapacity;

			Font[] buffer = new Font[this._capacity];

			// Only the live slots are copied; the spare slots in the new array start as null.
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
					this._buffer[oldIndex] = this._buffer[newIndex];
					effectif++;
				}

				oldIndex++;
				newIndex++;
				diff++;
			}

			this._size = index - shift + effectif;

			if (this._size < 0)
				this._size = 0;
		}

		//-----
		public int Add(Font value)
		{
			if (this._size >= this._capacity)
				this.Grow();

			this._buffer[this._size] = value;
			this._size++;

			return(this._size-1);
		}
		public void Add(Font[] buffer)
		{
			this.Add(buffer, 0, buffer.Length);
		}
		public void Add(Font[] buffer, int size)
		{
			this.Add(buffer, 0, size);
		}
		public void Add(Font[] buffer, int offset, int size)
		{
			int i = offset;
			int j = buffer.Length;
			// Copies from buffer[offset] up to the smaller of buffer.Length and offset + size, so
			// a size that runs past the source array is cut short.
			if (j > offset+size)
				j = offset + size;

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
		public void Insert(Font value, int index)
		{
			// An index at or beyond Size appends, so Insert(x, 100) on a three-item list puts x at
			// index 3.
			if (index >= this._size)
			{
				this.Add(value);
				return;
			}

			if (this._size >= this._capacity)
				this.Grow();

			this.ShiftRight(index, 1);

			this._buffer[index] = value;
		}
		public void Insert(Font[] buffer, int index)
		{
			this.Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(Font[] buffer, int size, int index)
		{
			this.Insert(buffer, 0, size, index);
		}
		public void Insert(Font[] buffer, int offset, int size, int index)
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

			// ShiftRight moves the items at index and after up by j - i and raises Size by the
			// same amount before the copy.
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

			// The capacity and the backing array are kept for reuse.
			this._size = 0;
		}
	}
}
