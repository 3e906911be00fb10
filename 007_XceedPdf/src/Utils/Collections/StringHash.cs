/*
 * Maps int keys to strings using a fixed number of buckets, chosen by key modulo capacity, and
 * chains collisions through DataItem links. Each bucket's first node lives in the array and stays
 * there once created. A Key of -1 marks it empty, so Add refills it and Remove copies the next
 * node into it rather than clearing the slot. Clear resets those first nodes in place. Keys and
 * Values walk the buckets in slot order, so both list entries in the same order.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class StringHash
	{
		private DataItem[] _buffer;
		private int _size;
		private int _capacity;

		#region public StringHash()
		public StringHash() : this(10)
		{
		}
		#endregion

		#region public StringHash(int capacity)
		public StringHash(int capacity)
		{
			_capacity = capacity;
			_buffer = new DataItem[capacity];
			_size = 0;
		}
		#endregion

		public DataItem[] Buffer { get { return _buffer; } }

		public int Size { get { return _size; } }

		/// <summary>
		/// Keys must be non-negative: C# % keeps the sign, so a negative key gives a negative slot
		/// and indexing throws. Example with capacity 10: keys 3 and 13 both land in slot 3.
		/// </summary>
		public string Value(int key)
		{
			int index = key % _capacity;
			DataItem first = _buffer[index];
			if (first == null)
				return null;

			if (first.Key >= 0)
			{
				for (DataItem item = first; item != null; item = item.Next)
				{
					if (key == item.Key)
						return item.Value;
				}
			}

			return null;
		}

		#region public void Add(int key, string value)
		/// <summary>
		/// Adding an existing key only replaces its value and leaves Size unchanged. A new key
		/// fills an empty first node or is appended to the end of the chain.
		/// </summary>
		public void Add(int key, string value)
		{
			int index = key % _capacity;
			DataItem first = _buffer[index];
			if (first == null)
			{
				first = new DataItem();
				_buffer[index] = first;
			}
			
			DataItem previous = null;
			if (first.Key >= 0)
			{
				bool found = false;
				DataItem item = first;
				while (!found && item != null)
				{
					if (key == item.Key)	// Value already exists
						found = true;
					else
					{
						previous = item;
						item = item.Next;
					}
				}

				if (found)	// Value already exists, just update
				{
					item.Value = value;
					return;
				}

				DataItem dataItem  = new DataItem(key, value);
				// Here previous is the chain's last node, since the search ran to the end without
				// a match.
				previous.Next = dataItem;
				_size++;
			}
			else	// buffer[index] was empty
			{
				first.Key = key;
				first.Value = value;
				_size++;
			}
		}
		#endregion

		#region public void Remove(int key)
		/// <summary>
		/// A missing key does nothing.
		/// </summary>
		public void Remove(int key)
		{
			int index = key % _capacity;
			DataItem first = _buffer[index];

			if (first == null)
				return;

			DataItem previous = null;	
			if (first.Key >= 0)
			{
				bool found = false;
				DataItem item = first;
				while (!found && item != null)
				{
					if (key == item.Key)
						found = true;
					else
					{
						previous = item;
						item = item.Next;
					}
				}

				if (found)
				{
					// A later node is simply unlinked. The first node must stay in the array, so
					// its successor's contents are copied into it and that successor is dropped;
					// when the first node is alone, it is marked empty instead.
					if (!object.ReferenceEquals(item, first))
						previous.Next = item.Next;
					else	// the item to remove is the first one
					{
						item = first.Next;
						if (item != null)	// copy next into first, and break the first as a link
						{
							first.Key = item.Key;
							first.Value = item.Value;
							first.Next = item.Next;
						}
						else
						{
							first.Key = -1;
							first.Value = null;
							first.Next = null;
						}
					}
					_size--;
				}
			}
		}
		#endregion

		#region public void Clear()
		public void Clear()
		{
			for (int index = 0; index < _capacity; index++)
			{
				DataItem first = _buffer[index];
				if (first != null)
				{
					first.Key = -1;
					first.Value = null;
					first.Next = null;
				}
			}
			_size = 0;
		}
		#endregion

		#region public bool Contains(int key)
		public bool Contains(int key)
		{
			int index = key % _capacity;
			DataItem first = _buffer[index];
			if (first == null)
				return false;

			if (first.Key >= 0)
			{
				for (DataItem item = first; item != null; item = item.Next)
				{
					if (key == item.Key)
						return true;
				}
			}

			return false;
		}
		#endregion

		#region public IntArray Keys()
		public IntArray Keys()
		{
			IntArray keys = new IntArray(_size+10);
			for (int index = 0; index < _capacity; index++)
			{
				DataItem first = _buffer[index];
				if (first != null && first.Key >= 0)
				{
					keys.Add(first.Key);
					for (DataItem item = first.Next; item != null; item = item.Next)
						keys.Add(item.Key);
				}
			}

			return keys;
		}
		#endregion

		#region public StringArray Values()
		public StringArray Values()
		{
			StringArray values = new StringArray(_size+10);
			for (int index = 0; index < _capacity; index++)
			{
				DataItem first = _buffer[index];
				if (first != null && first.Key >= 0)
				{
					values.Add(first.Value);
					for (DataItem item = first.Next; item != null; item = item.Next)
						values.Add(item.Value);
				}
			}

			return values;
		}
		#endregion

		#region class DataItem
		/// <summary>
		/// A chain node; the parameterless form gives Key -1, the marker for an empty first node.
		/// </summary>
		public class DataItem
		{
			private int _key;
			private string _value;
			private DataItem _next;
			
			#region public DataItem()
			public DataItem() : this(-1, null)
			{
			}
			#endregion

			#region public DataItem(int key, string value)
			public DataItem(int key, string value)
			{
				_key = key;
				_value = value;
				_next = null;
			}
			#endregion

			public int Key
			{
				get { return _key; }
				set { _key = value; }
			}
			public string Value
			{
				get { return _value; }
				set { _value = value; }
			}
			public DataItem Next
			{
				get { return _next; }
				set { _next = value; }
			}
		}
		#endregion
	}
}
