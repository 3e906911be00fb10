/*
 * Keeps ColorLink references in a growable array, as the other collections here do, and adds a
 * lookup table by name. UpdateHash copies the current items into a Hashtable keyed by Name, and
 * HashItem reads only that table. Add, Insert, Remove and Clear never touch the table, so
 * UpdateHash must be called again after any change or lookups return stale results.
 */
using System;

namespace Xceed.Pdf.Utils.Resources
{
	/// <summary>
	/// Summary description for ColorLinkCollection.
	/// </summary>
	public class ColorLinkCollection {
		private ColorLink[]          _buffer;
		private int                  _size;
		private int                  _capacity;
		private int                  _growCapacity;
		/// <summary>
		/// Null until the first UpdateHash call, and HashItem returns null while it is null.
		/// </summary>
		private System.Collections.Hashtable _hash;

		public ColorLinkCollection() : this(10) {}
		public ColorLinkCollection(int capacity)
		{
			this._capacity = capacity;
			this._growCapacity = 0;
			this._buffer   = new ColorLink[capacity];
			this._size     = 0;
			this._hash     = null;
		}

		//-----
		public ColorLink[] Buffer {
			get { return(_buffer); }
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
		public ColorLink this[int index] {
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

			ColorLink[] buffer = new ColorLink[this._capacity];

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
				// Copying runs from the top down so that no item is overwritten before it has
				// moved.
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

			// Size becomes the first removed position plus the number of items moved down, and is
			// kept at 0 or more.
			this._size = index - shift + effectif;

			if (this._size < 0)
				this._size = 0;
		}

		//-----
		public int Add(ColorLink value)
		{
			if (this._size >= this._capacity)
				this.Grow();

			this._buffer[this._size] = value;
			this._size++;

			return(this._size-1);
		}
		public void Add(ColorLink[] buffer)
		{
			this.Add(buffer, 0, buffer.Length);
		}
		public void Add(ColorLink[] buffer, int size)
		{
			this.Add(buffer, 0, size);
		}
		public void Add(ColorLink[] buffer, int offset, int size)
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
		public void Insert(ColorLink value, int index)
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
		public void Insert(ColorLink[] buffer, int index)
		{
			this.Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(ColorLink[] buffer, int size, int index)
		{
			this.Insert(buffer, 0, size, index);
		}
		public void Insert(ColorLink[] buffer, int offset, int size, int index)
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

			// Opens a gap of j - i slots at index, which the loop below fills in source order.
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

		public void UpdateHash()
		{
			// A fresh table replaces the old one, so names that were removed from the list drop
			// out of lookups.
			this._hash = new System.Collections.Hashtable(25);

			for (int i = 0; i < this._size; i++)
			{
				ColorLink colorLink = this._buffer[i];

				// Every item below Size must be non-null because its Name is read; items whose
				// Name is null are skipped.
				if (colorLink.Name != null)
				{
					// When a name repeats, the item with the highest index wins, because later
					// items overwrite earlier entries.
					if (!(this._hash.ContainsKey(colorLink.Name)))
						this._hash.Add(colorLink.Name, colorLink);
					else
						this._hash[colorLink.Name] = colorLink;
				}
			}
		}
		public ColorLink HashItem(string name)
		{
			if (this._hash != null)
				return((ColorLink)this._hash[name]);

			return(null);
		}
	}
}
