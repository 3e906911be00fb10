/*
 * Serializes a dictionary between << and >>. Its entries are kept in the nested EntryCollection,
 * and each Entry writes its key, a space and its value. Entries are written in the order they were
 * added, with optional line feeds every WrapBound entries.
 */
using System;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Dictionary : Atom
	{
		#region data-members

		private EntryCollection	_content;
		/// <summary>
		/// 0 keeps all entries on one line; a value n above 0 writes a line feed after every nth
		/// entry.
		/// </summary>
		private int				_wrapBound;

		#endregion

		#region construtors and destructor

		public Dictionary()
		{
			_content = new EntryCollection();
			_wrapBound = 0;
		}

		#endregion

		#region public functions

		public EntryCollection Content
		{
			get
			{
				return _content;
			}
		}

		public int WrapBound
		{
			get
			{
				return _wrapBound;
			}
			set
			{
				_wrapBound = value;
			}
		}

		public override void Write( IOutputStream stream )
		{
			if ( _wrapBound == 1 )
			{
				stream.Write( "<<" );
				stream.Write( (byte)0x0A );
			}
			else
			{
				stream.Write( "<< " );
			}
			
			int count = 0;
			int size = _content.Size;
			Entry token = null;			
			while( count < size )
			{
				token = _content[count];
				token.Write( stream );
				
				// Unlike Array, the line feed after every nth entry is written even after the last
				// entry. For example, WrapBound 1 with two entries writes <<, a line feed, the
				// first entry, a line feed, the second entry, a line feed, then >>.
				if ( _wrapBound > 0 )
				{
					if ( ( count + 1 ) % _wrapBound == 0 )
					{
						stream.Write( (byte)0x0A );
					}
					else if ( count < size - 1 )
					{
						stream.Write( " " );
					}
				}
				else
				{
					if ( count < size - 1 )
					{
						stream.Write( " " );
					}
				}
				
				++count;
			}
			
			if ( _wrapBound == 1 )
			{
				stream.Write( ">>" );
			}
			else
			{
				stream.Write( " >>" );
			}
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion

		#region Dictionary.Entry object

		/// <summary>
		/// One key and value pair inside a dictionary.
		/// </summary>
		public class Entry : Atom
		{
			#region data-members
	
			private Name	_key;
			private Atom	_value;
		
			#endregion
	
			#region construtors and destructor
	
			public Entry() :
				this( null, null )
			{
			}
	
			/// <summary>
			/// Copies the source entry's key and value references; the Name and Atom objects
			/// themselves are shared, not cloned.
			/// </summary>
			public Entry( Dictionary.Entry entry ) :
				this( entry.Key, entry.Value )
			{
			}
	
			public Entry( Name key, Atom value )
			{
				_key = key;
				_value = value;
			}
	
			#endregion
	
			#region public functions
	
			public Name Key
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

			public Atom Value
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

			/// <summary>
			/// Writes nothing unless both key and value are set, so a half-filled entry produces no
			/// text of its own.
			/// </summary>
			public override void Write( IOutputStream stream )
			{
				if ( _key != null && _value != null )
				{
					_key.Write( stream );
					stream.Write( " " );
					_value.Write( stream );
				}
			}
	
			#endregion
	
			#region protected functions
			#endregion
	
			#region private functions
			#endregion
		}

		#endregion

		#region Dictionary.EntryCollection object

		/// <summary>
		/// Growable array of entries, written in order by Dictionary.Write. Adding a key that is
		/// already present neither replaces nor rejects the earlier entry.
		/// </summary>
		public class EntryCollection
		{
			#region data-members
	
			private Entry[]		_buffer;
			private int			_size;
			private int			_capacity;
			/// <summary>
			/// Zero doubles the capacity on growth; a positive value is added instead.
			/// </summary>
			private int			_growCapacity;
	
			#endregion
	
			#region construtors and destructor
	
			public EntryCollection() :
				this( 10 )
			{
			}
	
			public EntryCollection( int capacity )
			{
				_capacity = capacity;
				_growCapacity = 0;
				_buffer = new Entry[capacity];
				_size = 0;
			}
	
			#endregion
	
			#region public functions
	
			public Entry[] Buffer
			{
				get
				{
					return _buffer;
				}
			}
	
			public int Size
			{
				get
				{
					return _size;
				}
			}
	
			public int GrowCapacity
			{
				get
				{
					return _growCapacity;
				}
				set
				{
					_growCapacity = value;
				}
			}
	
			public Entry this[int index]
			{
				get
				{
					return _buffer[index];
				}
				set
				{
					_buffer[index] = value;
				}
			}
	
			/// <summary>
			/// Grows by one step and copies the used entries across. From the default capacity of
			/// 10 with no GrowCapacity, the sizes run 10, 20, 40.
			/// </summary>
			private void Grow()
			{
				if ( _growCapacity == 0 )
				{
					_capacity += ( _capacity > 0 ) ? _capacity : 1;
				}
				else
				{
					_capacity += _growCapacity;
				}
	
				Entry [] buffer = new Entry[_capacity];
				for ( int i = 0; i < _size; ++i )
				{
					buffer[i] = _buffer[i];
				}
				_buffer = buffer;
			}
	
			/// <summary>
			/// Opens a gap of shift slots at index by moving entries up from the end backwards,
			/// nulling each vacated slot. The room must already exist.
			/// </summary>
			private void ShiftRight( int index, int shift )
			{
				int size = 0;
				while ( _size - size > index )
				{
					++size;
					_buffer[_size + shift - size] = _buffer[_size - size];
					_buffer[_size - size] = null;
				}
				_size += shift;
			}
	
			/// <summary>
			/// Pulls the entries from index down to index - shift and recomputes the size from the
			/// copies made. For example, Remove(2, 3) on 8 entries calls ShiftLeft(5, 3): entries 5
			/// to 7 land at slots 2 to 4, and the size becomes 2 + 3 = 5.
			/// </summary>
			private void ShiftLeft( int index, int shift )
			{
				int left = index - shift;
				int right = index;
				int count = left;
				int validCount = 0;
				while ( count < _size )
				{
					if ( left >= 0 && left < _size &&
						 right >= 0 && right < _size )
					{
						_buffer[left] = _buffer[right];
						++validCount;
					}
					++left;
					++right;
					++count;
				}
	
				_size = index - shift + validCount;
				if ( _size < 0 )
				{
					_size = 0;
				}
			}
	
			/// <summary>
			/// Appends the entry, growing when full, and returns its index.
			/// </summary>
			public int Add( Entry value )
			{
				if ( _size >= _capacity )
				{
					Grow();
				}
				_buffer[_size] = value;
				++_size;
				return ( _size - 1 );
			}
			
			/// <summary>
			/// Wraps the pair in a new Entry and appends it, returning its index.
			/// </summary>
			public int Add( Name key, Atom value )
			{
				Entry entry = new Entry( key, value );
				return Add( entry );
			}

			public void Add( Entry[] buffer )
			{
				Add( buffer, 0, buffer.Length );
			}
	
			public void Add( Entry[] buffer, int size )
			{
				Add( buffer, 0, size );
			}
	
			public void Add( Entry[] buffer, int offset, int size )
			{
				int min = offset;
				// Stops at the end of the source array even when offset + size runs past it.
				int max = buffer.Length; if ( max > ( offset + size ) ) max = offset + size;
				while ( _size + ( max - min ) > _capacity )
				{
					Grow();
				}
				while ( min < max )
				{
					_buffer[_size] = buffer[min];
					++_size;
					++min;
				}
			}
	
			/// <summary>
			/// Appends when index is at or past the end; otherwise it grows if full and shifts
			/// later entries right by one.
			/// </summary>
			public void Insert( Entry value, int index )
			{
				if ( index >= _size )
				{
					Add( value );
					return;
				}
				
				if ( _size >= _capacity )
				{
					Grow();
				}
				ShiftRight( index, 1 );
				_buffer[index] = value;
			}
	
			/// <summary>
			/// Builds an Entry from the pair and inserts it at index with the same append rule.
			/// </summary>
			public void Insert( Name key, Atom value, int index )
			{
				Entry entry = new Entry( key, value );
				Insert( entry, index );
			}

			public void Insert( Entry[] buffer, int index )
			{
				Insert( buffer, 0, buffer.Length, index );
			}
	
			public void Insert( Entry[] buffer, int size, int index )
			{
				Insert( buffer, 0, size, index );
			}
	
			/// <summary>
			/// Grows until all the clipped entries fit, opens a gap of that many slots at index,
			/// then copies them in order.
			/// </summary>
			public void Insert( Entry[] buffer, int offset, int size, int index )
			{
				if ( index >= _size )
				{
					Add( buffer, offset, size );
					return;
				}
				
				int min = offset;
				int max = buffer.Length; if ( max > ( offset + size ) ) max = offset + size;
				while ( _size + ( max - min ) > _capacity )
				{
					Grow();
				}
				ShiftRight( index, max - min );
				while ( min < max )
				{
					_buffer[index] = buffer[min];
					++index;
					++min;
				}
			}
	
			/// <summary>
			/// Drops the entry at index and closes the gap.
			/// </summary>
			public void Remove( int index )
			{
				ShiftLeft( index + 1, 1 );
			}
	
			/// <summary>
			/// Drops count entries starting at index.
			/// </summary>
			public void Remove( int index, int count )
			{
				ShiftLeft( index + count, count );
			}
	
			/// <summary>
			/// Clears the references in the used slots and resets the size; the capacity stays.
			/// </summary>
			public void Clear()
			{
				for ( int i = 0; i < _size; ++i )
				{
					_buffer[i] = null;
				}
				_size = 0;
			}
	
			#endregion
	
			#region protected functions
			#endregion
	
			#region private functions
			#endregion
		}

		#endregion
	}
}
