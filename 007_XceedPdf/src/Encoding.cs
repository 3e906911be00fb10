/*
 * Builds a PDF encoding on top of WinAnsiEncoding that gives up to 52 characters their own codes,
 * 65 to 90 and then 97 to 122. Add gives each character the next code and records it both in an
 * ordered item array and in a small hash that CharCode and Contains use. WriteBody writes these
 * assignments as the Differences array.
 */
using System;

using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
	/// <remarks>
	/// Simple customizable encoding
	/// </remarks>
	public class Encoding : Object
	{
		//collection of Item
		private Item[] _content;
		private int _size;
		//for quick check a char
		private Hash _hash;
		//special range (from 65 to 128)
		private int _firstIndex;
		private int _lastIndex;
		
		public Encoding() : base()
		{
			_content = new Item[52];
			_size = 0;
			_hash = new Hash();
			_firstIndex = 65;
			// LastIndex one below FirstIndex means nothing has been added yet.
			_lastIndex = _firstIndex - 1;
		}
		
		public int FirstIndex
		{
			get
			{
				return _firstIndex;
			}
		}
		
		public int LastIndex
		{
			get
			{
				return _lastIndex;
			}
		}
		
		public Item[] Content
		{
			get
			{
				return _content;
			}
		}
		
		public int Count
		{
			get
			{
				return _size;
			}
		}
		
		/// <summary>
		/// Returns the assigned code, or -1 when the character was never added.
		/// </summary>
		public int CharCode(char ch)
		{
			Item item = (Item)_hash.Value(ch);
			if(item != null)
			{
				return item.Code;
			}
			return -1;
		}
		
		/// <summary>
		/// Gives out the next code: starting from 64, the first call returns 65 and the 26th
		/// returns 90, and the 27th steps to 91 and jumps to 97. Callers check Full first, because
		/// the array holds 52 items. Adding a character that is already present still takes a new
		/// code and replaces its hash entry.
		/// </summary>
		public int Add(char ch, string name)
		{
			_lastIndex++;
			if(_lastIndex == 91)
				_lastIndex += 6;
            Item item = new Item(_lastIndex, name);
			_content[_size] = item;
			_size++;
			_hash.Add(ch, item);
			return _lastIndex;
		}
		
		public bool Contains(char ch)
		{
			return _hash.Contains(ch);
		}
		
		public bool Full
		{
			get
			{
				if(_size >= 52)
				{
					return true;
				}
				return false;
			}
		}
		
		/// <summary>
		/// visitor pattern
		/// </summary>
		/// <param name="stream"></param>
		protected override void WriteBody(Utils.IOutputStream stream)
		{
			Dictionary dic = new Dictionary();
			dic.WrapBound = 1; //write the dictionary in a single loop

			Atoms.Dictionary.EntryCollection content = dic.Content;
			content.Add(new Name("Type"), new Name("Encoding"));
			content.Add(new Name("BaseEncoding"), new Name("WinAnsiEncoding"));

			if(_size > 0)
			{
				Atoms.Array diff = new Atoms.Array();
				diff.WrapBound = 16; //write the array in a single loop
				diff.Content.Add(new Atoms.Integer(_firstIndex));
				
				for(int i = 0; i < _size; i++)
				{
					// Before the 27th name a new start code, 97, is written, matching the jump Add
					// makes after code 90.
					if(i == 26)
						diff.Content.Add(new Atoms.Integer(97));

					Item item = _content[i];
					if(item != null)
					{
						diff.Content.Add(new Atoms.Name(item.Name));
					}
				}
				content.Add(new Name("Differences"), diff);
			}

			dic.Write(stream);
		}
		
		public class Item//code, name
		{
			private int _code;
			private string _name;
			
			public Item() : this(0, "")
			{
			}
			
			public Item(int code, string name)
			{
				_code = code;
				_name = name;
			}
			
			public int Code
			{
				get
				{
					return _code;
				}
				set
				{
					_code = value;
				}
			}
			
			public string Name
			{
				get
				{
					return _name;
				}
				set
				{
					_name = value;
				}

			}
		}

		/// <summary>
		/// Fixed table of 64 buckets keyed on the low six bits: 'A' (65) and 129 both fall in
		/// bucket 1 and are chained.
		/// </summary>
		private class Hash
		{
			private DataItem[] _buffer;
			private int _size;

			public Hash()
			{
				_buffer = new DataItem[64];
				_size = 0;
			}

			public Item Value(int key)
			{
				int index = key & 0x3F;
				DataItem bucket = _buffer[index];
				if(bucket == null)
				{
					return null;
				}
				if(bucket.Key >= 0)
				{
					while(bucket != null)
					{
						if(key == bucket.Key)
						{
							return bucket.Value;
						}
						bucket = bucket.Next;
					}
				}

				return null;
			}

			public void Add(int key, Item value)
			{
				int index = key & 0x3F;
				DataItem bucket = _buffer[index];
				if(bucket == null)
				{
					bucket = new DataItem();
					_buffer[index] = bucket;
				}
					
				DataItem previous = null;
				// A head created just above has key -1 and takes the first entry in place;
				// otherwise the chain is searched, and an equal key has its value replaced.
				if(bucket.Key >= 0)
				{
					bool replaced = false;
					while(replaced == false && bucket != null)
					{
						if(key == bucket.Key)
						{
							replaced = true;
						}
						else
						{
							previous = bucket;
							bucket = bucket.Next;
						}
					}

					if(replaced == true)
					{
						bucket.Value = value;
					}
					else
					{
						DataItem data = new DataItem(key, value);
						previous.Next = data;
						_size++;
					}
				}
				else
				{
					bucket.Key = key;
					bucket.Value = value;
				}
			}

			public bool Contains(int key)
			{
				int index = key & 0x3F;
				DataItem bucket = _buffer[index];
				if(bucket == null)
				{
					return false;
				}
				if(bucket.Key >= 0)
				{
					while(bucket != null)
					{
						if(key == bucket.Key)
						{
							return true;
						}
						bucket = bucket.Next;
					}
				}

				return false;
			}
		
			public class DataItem
			{
				private int _key;
				private Item _value;
				private DataItem _next;

				/// <summary>
				/// Key -1 marks an unused bucket head; character keys are never negative.
				/// </summary>
				public DataItem() : this(-1, null)
				{
				}

				public DataItem(int key, Item value)
				{
					_key = key;
					_value = value;
					_next = null;
				}

				public int Key
				{
					get
					{
						return _key;
					}
					set
					{
						_key = value;
					}
				}

				public Item Value
				{
					get
					{
						return _value;
					}
					set
					{
						_value = value;
					}
				}

				public DataItem Next
				{
					get
					{
						return _next;
					}
					set
					{
						_next = value;
					}
				}
			}
		}

	}
}
