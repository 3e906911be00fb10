/*
 * Keeps ImageLink references in a growable array, with Size counting the live front slots, and can
 * look them up by Source. Add, Insert and Remove reshape the array through Grow, ShiftRight and
 * ShiftLeft. UpdateHash then copies the current items into a Hashtable that HashItem reads. The
 * table does not follow later changes, so HashItem does not see them until UpdateHash runs again.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
	/// <summary>
	/// Summary description for ImageLinkCollection.
	/// </summary>
	public class ImageLinkCollection {
		private ImageLink[]          _buffer;
		private int                  _size;
		private int                  _capacity;
		private int                  _growCapacity;
		/// <summary>
		/// A table from Source to ImageLink built by UpdateHash; it is null before the first call.
		/// </summary>
		private System.Collections.Hashtable _hash;

		public ImageLinkCollection() : this(10) {}
		public ImageLinkCollection(int capacity)
		{
			this._capacity = capacity;
			this._growCapacity = 0;
			this._buffer   = new ImageLink[capacity];
			this._size     = 0;
			this._hash     = null;
		}

		//-----
		public ImageLink[] Buffer {
			// The live array, whose length is the capacity; it is replaced whenever Grow runs.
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
		public ImageLink this[int index] {
			get { return(this._buffer[index]); }
			set { this._buffer[index] = value; }
		}

		//-----
		private void Grow()
		{
			// Capacity 0 with GrowCapacity 0 grows to 1, then 2, then 4, and so on.
			if (this._growCapacity == 0)
				this._capacity += Math.Max(this._capacity, 1);
			else
				this._capacity += this._growCapacity;

			ImageLink[] buffer = new ImageLink[this._capacity];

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

			// Size becomes the removal index plus the items moved down, with a floor of 0.
			this._size = index - shift + effectif;

			if (this._size < 0)
				this._size = 0;
		}

		//-----
		public int Add(ImageLink value)
		{
			if (this._size >= this._capacity)
				this.Grow();

			this._buffer[this._size] = value;
			this._size++;

			return(this._size-1);
		}
		public void Add(ImageLink[] buffer)
		{
			this.Add(buffer, 0, buffer.Length);
		}
		public void Add(ImageLink[] buffer, int size)
		{
			this.Add(buffer, 0, size);
		}
		public void Add(ImageLink[] buffer, int offset, int size)
		{
			int i = offset;
			int j = buffer.Length;
			if (j > offset+size)
				j = offset + size;

			// May grow several times; the check counts only the j - i items that will really be
			// copied.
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
		public void Insert(ImageLink value, int index)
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
		public void Insert(ImageLink[] buffer, int index)
		{
			this.Insert(buffer, 0, buffer.Length, index);
		}
		public void Insert(ImageLink[] buffer, int size, int index)
		{
			this.Insert(buffer, 0, size, index);
		}
		public void Insert(ImageLink[] buffer, int offset, int size, int index)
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

		public void UpdateHash()
		{
			// The initial capacity of 25 only sizes the table; it grows as items are added.
			this._hash = new System.Collections.Hashtable(25);

			for (int i = 0; i < this._size; i++)
			{
				ImageLink imageLink = this._buffer[i];

				// Each item below Size is dereferenced, so none may be null; an item with a null
				// Source is left out of the table.
				if (imageLink.Source != null)
				{
					// When a source repeats, the later item in list order wins.
					if (!(this._hash.ContainsKey(imageLink.Source)))
						this._hash.Add(imageLink.Source, imageLink);
					else
						this._hash[imageLink.Source] = imageLink;
				}
			}
		}
		public ImageLink HashItem(string source)
		{
			if (this._hash != null)
				return((ImageLink)this._hash[source]);

			return(null);
		}
	}
}
