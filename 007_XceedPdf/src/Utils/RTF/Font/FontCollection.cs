/*
 * Provides a growable array of Font objects with append, insert and remove by position, plus an
 * optional lookup by each font's Index. Inserts and removals move items in place with ShiftRight
 * and ShiftLeft. Adds and inserts call Grow first when room is short, so the buffer is enlarged
 * before anything is moved. The lookup is a snapshot: UpdateHash builds it from the current items.
 * Changes made after that call are not seen by HashItem until UpdateHash runs again.
 */
using System;
using Xceed.Pdf.Utils.Collections;

namespace Xceed.Pdf.Utils.RTF.Font
{
	public class FontCollection
	{
		private Font [ ] _buffer;
		private int      _size;
		private int      _capacity;
		/// <summary>
		/// Zero means double on each Grow; any other value is a fixed number of slots added per
		/// Grow.
		/// </summary>
		private int      _growCapacity;

		#region Members

		private Hash _hash;

		#endregion

		public FontCollection( )
			: this( 10 )
		{ }

		public FontCollection( int capacity )
		{
			_capacity     = capacity;
			_growCapacity = 0;
			_buffer       = new Font[ capacity ];
			_size         = 0;
			_hash         = null;
		}

		#region Properties

		public Font [ ] Buffer {
			get { return _buffer; }
		}

		public int Size {
			get { return _size; }
		}

		public int GrowCapacity {
			get { return _growCapacity; }
			set { _growCapacity = value; }
		}

		public Font this[ int index ] {
			get { return _buffer[ index ]; }
			set { _buffer[ index ] = value; }
		}

		#endregion

		#region Grow

		/// <summary>
		/// With no fixed step the capacity doubles, with a minimum gain of 1: 10 becomes 20, and 0
		/// becomes 1. Only the first _size slots are copied into the new array.
		/// </summary>
		private void Grow( ) {
			if (
				_growCapacity == 0 )
				_capacity = _capacity + Math.Max( _capacity, 1 );
			else
				_capacity = _capacity + _growCapacity;

			Font [ ] temp = new Font[ _capacity ];

			for( int i = 0; i < _size; i++ )
				temp[ i ] = _buffer[ i ];

			_buffer = temp;
		}

		#endregion

		#region ShiftRight

		/// <summary>
		/// Moves items from index to the end up by shift, starting from the last item so nothing is
		/// overwritten. It never grows the buffer, so callers must make room first. Example: size
		/// 3, index 1, shift 1 moves [2] to [3], then [1] to [2], leaves [1] null, and size becomes
		/// 4.
		/// </summary>
		private void ShiftRight( int index, int shift ) {
			int i = 0;

			while( _size - i > index ) {
				i++;

				// move the current item at position
				// len=i down by "shift" positions
				_buffer[ _size + shift - i ] = _buffer[ _size - i ];

				// clear the old item
				_buffer[ _size - i ] = null;
			}

			_size += shift;
		}

		#endregion

		#region ShiftLeft

		/// <summary>
		/// Copies items from index onward down to index - shift and counts the copies in t.
		/// Example: size 5, Remove(1) calls ShiftLeft(2,1), which copies [2..4] to [1..3]; t=3 and
		/// size=1+3=4.
		/// </summary>
		private void ShiftLeft( int index, int shift ) {
			int to   = index - shift;
			int from = index;
			int i    = to;
			int t    = 0;

			while (
				i < _size ) {
				if( to >= 0   &&
					to < _size   &&
					from >= 0 &&
					from < _size ) {
					_buffer[ to ] = _buffer[ from ];
					t++;
				}

				to++;
				from++;
				i++;
			}

			_size = ( index - shift ) + t;
			if( _size < 0 )
				_size = 0;
		}

		#endregion

		#region Add

		public int Add( Font value ) {
			if( _size >= _capacity )
				Grow( );

			_buffer[ _size ] = value;
			_size++;
			return _size - 1;
		}

		public void Add( Font [ ] buffer ) {
			Add( buffer, 0, buffer.Length );
		}

		public void Add( Font [ ] buffer, int size ) {
			Add( buffer, 0, size );
		}

		/// <summary>
		/// The range ends at offset + size or at the end of the source array, whichever comes
		/// first. Grow repeats until the whole range fits.
		/// </summary>
		public void Add( Font [ ] buffer, int offset, int size ) {
			int from = offset;
			int to   = buffer.Length;

			if(
				to > offset + size )
				to = offset + size;

			while(
				_size + to - from > _capacity ) {
				Grow( );
			}

			while( from < to ) {
				_buffer[ _size ] = buffer[ from ];
				_size++;
				from++;
			}
		}

		#endregion

		#region Insert

		/// <summary>
		/// An index at or past the end is treated as an append.
		/// </summary>
		public void Insert( Font value, int index ) {
			if( index >= _size ) {
				Add( value );
				return;
			}

			if( _size >= _capacity )
				Grow( );

			ShiftRight( index, 1 );

			_buffer[ index ] = value;
		}

		public void Insert( Font[ ] buffer, int index ) {
			Insert( buffer, 0, buffer.Length, index );
		}

		public void Insert( Font[ ] buffer, int size, int index ) {
			Insert( buffer, 0, size, index );
		}

		public void Insert( Font[ ] buffer, int offset, int size, int index ) {
			if(
				index >= _size ) {
				Add( buffer, offset, size );
				return;
			}

			int from = offset;
			int to = buffer.Length;

			if(
				to > offset + size )
				to = offset + size;

			while(
				_size + to - from > _capacity ) {
				Grow( );
			}

			// This opens a gap of to - from slots at index, which the loop below fills in source
			// order.
			ShiftRight( index, to - from );

			while(
				from < to ) {
				_buffer[ index ] = buffer[ from ];
				index++;
				from++;
			}
		}
		#endregion

		#region Remove

		public void Remove( int index ) {
			ShiftLeft( index + 1, 1 );
		}

		public void Remove( int index, int count ) {
			ShiftLeft( index + count, count );
		}

		public void Clear( ) {
			for(
				int i = 0; i < _size; i++ )
				_buffer[ i ] = null;

			_size = 0;
		}

		#endregion

		#region Hash

		/// <summary>
		/// Keys are each font's own Index, not its position in the buffer.
		/// </summary>
		public void UpdateHash( ) {
			_hash = new Hash( 25 );

			for(
				int i = 0; i < _size; i++ ) {
				Font item = _buffer[ i ];
				_hash.Add( item.Index, item );
			}
		}

		/// <summary>
		/// Returns null until UpdateHash has been called at least once.
		/// </summary>
		public Font HashItem( int index ) {
			if(
				_hash != null )
				return (Font)_hash.Value( index );

			return null;
		}

		#endregion
	}
}
