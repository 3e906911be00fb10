/*
 * Stores BrushLink references in order in a growable array, where Size counts the live slots at
 * the front and everything after them is spare. Grow enlarges the array when Add or Insert runs
 * out of room. ShiftRight opens space for Insert, and ShiftLeft compacts the items after Remove.
 * The array returned by Buffer is the live one and is swapped for a new one on each growth.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
	/// <summary>
	/// Summary description for BrushLinkCollection.
	/// </summary>
	public class BrushLinkCollection	{
		private BrushLink[] _buffer;
		private int         _size;
		private int         _capacity;
		private int         _growCapacity;

		public BrushLinkCollection() : this(10) {}
		public BrushLinkCollection(int capacity)
		{
			this._capacity = capacity;
			this._growCapacity = 0;
			this._buffer   = new BrushLink[capacity];
			this._size     = 0;
		}

		//-----
		public BrushLink[] Buffer {
			// Returns the internal array, not a copy; entries at or past Size are spare or
			// leftover slots.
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
		public BrushLink this[int index] {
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

			BrushLink[] buffer = new BrushLink[this._capacity];

			for (int i = 0; i < this._size; i++)
				buffer[i] = this._buffer[i];

			this._buffer = buffer;
		}
		//-----
		private void ShiftRight(int index, int shift)
		{
			// The caller must make sure Size + shift fits the capacity, because slots up to Size +
			// shift - 1 are written without a check.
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
			// effectif counts the items actually moved down, so Size ends as the first removed
			// position plus those moves. With Size 6, Remove(2, 3) calls ShiftLeft(5, 3); only
			// item 5 moves to slot 2, so Size becomes 5 - 3 + 1 = 3.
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
		public int Add(BrushLink value)
		{
			// One growth always frees at least one slot, even from a capacity of 0.
			if (this._size >= this._capacity)
				this.Grow();

			this._buffer[this._size] = value;
			this._size++;

			return(this._size-1);
		}
		public void Add(BrushLink[] buffer)
		{
			this.Add(buffer, 0, buffer.Length);
		}
		public void Add(BrushLink[] buffer, int size)
		{
			this.Add(buffer, 0, size);
		}
		public void Add(BrushLink[] buffer, int offset, int size)
		{
			int i = offset;
			int j = buffer.Length;
			if (j > offset+size)
				j = offset + size;

			// Grows repeatedly until all j - i new items fit, since one growth may not be enough
			// for a large batch.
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
		public void Insert(BrushLink value, int index)
		{
			if (index >= this._size)
			{
				this.Add(value);
				return;
			}

			// Grow runs before ShiftRight because the shift writes one slot past the current last
			// item.
			if (this._size >= this._capacity)
				this.Grow();

			this.ShiftRight(index, 1);

			this._buffer[index] = value;
		}
		public void Insert(BrushLink[] buffer, int index)
		{
			this.Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(BrushLink[] buffer, int size, int index)
		{
			this.Insert(buffer, 0, size, index);
		}
		public void Insert(BrushLink[] buffer, int offset, int size, int index)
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
