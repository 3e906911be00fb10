/*
 * Holds System.Drawing.Color values in order in a growable array, with Size marking how many front
 * slots are live. Color is a struct, so vacated and cleared slots are set to Color.Transparent
 * rather than null. Add, Insert and Remove use Grow, ShiftRight and ShiftLeft the same way the
 * other collections do. The read indexer falls back to the first slot.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
	/// <summary>
	/// Summary description for ColorCollection.
	/// </summary>
	public class ColorCollection	{
		private Color[] _buffer;
		private int     _size;
		private int     _capacity;
		private int     _growCapacity;

		public ColorCollection() : this(10) {}
		public ColorCollection(int capacity)
		{
			this._capacity = capacity;
			this._growCapacity = 0;
			this._buffer   = new Color[capacity];
			this._size     = 0;
		}

		//-----
		public Color[] Buffer {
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
		public Color this[int index] {
			get {
				// An index outside 0 to Size-1 returns slot 0 instead of throwing, which on an
				// empty list is whatever slot 0 holds; with a capacity of 0 the read still throws.
				if ((index >= 0) && (index < this._size))
					return(this._buffer[index]);
				return(this._buffer[0]);
			}
			// The setter has no range check against Size, so writing past Size does not extend the
			// list.
			set { this._buffer[index] = value; }
		}

		//-----
		private void Grow()
		{
			if (this._growCapacity == 0)
				this._capacity += Math.Max(this._capacity, 1);
			else
				this._capacity += this._growCapacity;

			Color[] buffer = new Color[this._capacity];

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
				// Each vacated slot gets Color.Transparent, so it holds a valid color and no
				// longer the moved item.
				this._buffer[this._size        - i] = Color.Transparent;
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
		public int Add(Color value)
		{
			// The new item's index is the old Size; with GrowCapacity 0, a full array of 10 first
			// grows to 20.
			if (this._size >= this._capacity)
				this.Grow();

			this._buffer[this._size] = value;
			this._size++;

			return(this._size-1);
		}
		public void Add(Color[] buffer)
		{
			this.Add(buffer, 0, buffer.Length);
		}
		public void Add(Color[] buffer, int size)
		{
			this.Add(buffer, 0, size);
		}
		public void Add(Color[] buffer, int offset, int size)
		{
			int i = offset;
			int j = buffer.Length;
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
		public void Insert(Color value, int index)
		{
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
		public void Insert(Color[] buffer, int index)
		{
			this.Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(Color[] buffer, int size, int index)
		{
			this.Insert(buffer, 0, size, index);
		}
		public void Insert(Color[] buffer, int offset, int size, int index)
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

			// Loops because a batch may need several growths: with capacity 10, Size 9 and 25 new
			// items, doubling runs to 20 and then to 40.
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
			// Remove(i) is ShiftLeft(i + 1, 1), so the items after i move down one slot and Size
			// drops by one.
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
				this._buffer[i] = Color.Transparent;

			this._size = 0;
		}
	}
}
