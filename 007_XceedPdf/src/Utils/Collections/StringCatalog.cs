/*
 * Maps string keys to string values, stored as DataItem pairs in an Array by position. Insert
 * places each pair at the position SeekIndex finds, keeping keys ascending. FindIndex relies on
 * that order for the binary search used by Value(string), Contains and Remove(string). Add appends
 * with no ordering, so key lookups hold only while appended keys keep ascending order. With
 * KeepUnique set, Insert replaces the value of an equal key instead of adding a second entry.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class StringCatalog
	{
		private Utils.Collections.Array _buffer;
		private bool _keepUnique;
	
		public StringCatalog() : this(10)
		{
		}

		public StringCatalog(int capacity)
		{
			_buffer = new Array(capacity);
			_keepUnique = false;
		}

		public Utils.Collections.Array Buffer { get { return _buffer; } }

		public int Size { get { return _buffer.Size; } }
		public bool KeepUnique { get { return _keepUnique; } set { _keepUnique = value; } }

		public string Key(int index)
		{
			DataItem dataItem = (DataItem)_buffer[index];
			return dataItem.Key;
		}
		public string Value(int index)
		{
			DataItem dataItem = (DataItem)_buffer[index];
			return dataItem.Value;
		}

		public string Value(string key)
		{
			int search = this.FindIndex(key);
			if (search >= 0)
			{
				DataItem dataItem = (DataItem)_buffer[search];
				return dataItem.Value;
			}
			return null;
		}

		public int Add(string key, string value)
		{
			// no need to keep unique so simply add the string and
			// don't wonder where it goes
			DataItem dataItem = new DataItem(key, value);
			_buffer.Add(dataItem);
			return _buffer.Size-1;
		}

		/// <summary>
		/// Returns the position used. Without KeepUnique, an equal key gets a new entry placed
		/// before the existing one.
		/// </summary>
		public int Insert(string key, string value)
		{
			DataItem dataItem = new DataItem(key, value);

			bool matchFound = false;
			int search = SeekIndex(key, ref matchFound);

			if (search >= 0)
			{
				if (_keepUnique)
				{
					// keep the string unique, change only if match is found
					if (matchFound)
						_buffer[search] = dataItem; 
					else
						_buffer.Insert(dataItem, search);
				}
				else
				{
					// no need to keep unique so simply add the string regardless
					// of any potential match
					_buffer.Insert(dataItem, search);
				}
			}

			return search;
		}

		public void Remove(int index)
		{
			_buffer.Remove(index);
		}
		
		public void Remove(string key)
		{
			int search = this.FindIndex(key);
			if (search >= 0)
				_buffer.Remove(search);
		}		

		public void Clear()
		{
			_buffer.Clear();
		}

		public bool Contains(string key)
		{
			int search = this.FindIndex(key);
			if (search >= 0)
				return true;

			return false;
		}

		/// <summary>
		/// Binary search that returns the position of an equal key, or -1 when there is none. A
		/// null key throws because key.CompareTo is called on it. With duplicate keys, any one of
		/// the equal entries may be returned.
		/// </summary>
		private int FindIndex(string key)
		{
			int index = -1;
			int end = _buffer.Size;
			if (end > 0)
			{
				int start = 0;
				--end;

				bool abort = false;
				while (!abort)
				{
					// Midpoint of the current range; for example, start 0 and end 4 give 2.
					index = (start + end) >> 1;
					DataItem dataItem = (DataItem)_buffer[index];
					int comp = key.CompareTo(dataItem.Key);
					if (comp < 0) comp = -1;
					if (comp > 0) comp = 1;
					switch (comp)
					{
					case -1: // key is less than dataItem.Key
						end = index-1;
						break;
					case 0:	// key equals dataItem.Key
						abort = true;
						break;
					case 1:	// key is greater than dataItem.Key
						start = index+1;
						break;
					default: // comparison failed
						abort = true;
						index = -1;
						break;
					}
					if (end < start)
					{
						abort = true;
						index = -1;
					}
				}
			}
			return index;
		}

		/// <summary>
		/// Returns where key belongs in ascending order: the position of an equal key, with
		/// matchFound set, or otherwise the first position whose key is greater, which is Size when
		/// there is none. An empty catalog gives 0. Example with keys b and d: for c the range
		/// narrows from 0..1 to 1..1, then end drops to 0 and 1 is returned.
		/// </summary>
		private int SeekIndex(string key, ref bool matchFound)
		{
			int index = -1;
			matchFound = false;
			int end = _buffer.Size;
			if (end > 0)
			{
				int start = 0;
				--end;

				bool abort = false;
				while (!abort)
				{
					index = (start + end) >> 1;
					DataItem dataItem = (DataItem)_buffer[index];
					int comp = key.CompareTo(dataItem.Key);
					if (comp < 0) comp = -1;
					if (comp > 0) comp = 1;
					switch (comp)
					{
					case -1: // key is less than dataItem.Key
						if (end != index)
							end = index;
						else
							end = index-1;
						break;
					case 0:	// key equals dataItem.Key
						abort = true;
						matchFound = true;
						break;
					case 1:	// key is greater than dataItem.Key
						if (start != index)
							start = index;
						else
							start = index+1;
						// Keeps index one past the smaller key, so when the range closes after a
						// greater-than step, the result is the slot just after that key.
						++index;
						break;
					default: // comparison failed
						abort = true;
						index = -1;
						break;
					}
					if (end < start)
					{
						abort = true;
						if (index < 0) index = 0;
					}
				}
			}
			else
				index = 0;

			return index;
		}

		#region class DataItem
		public class DataItem
		{
			private string _key;
			private string _value;

			public DataItem() : this(null, null)
			{
			}

			public DataItem(string key, string value)
			{
				_key = key;
				_value = value;
			}

			public string Key
			{
				get { return _key; }
				set { _key = value; }
			}
			public string Value
			{
				get { return _value; }
				set { _value = value; }
			}
		}
		#endregion
	}
}
