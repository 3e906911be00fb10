/*
 * A growable array of FontReference items: a backing array holds the items and a separate count
 * tracks how many slots are in use. Add appends and calls Grow when the array is full. Insert
 * opens a gap with ShiftRight, and Remove closes one with ShiftLeft. The indexer and Buffer work
 * on the raw array, so only the first Size entries are items.
 */
using System;

/*

Simple dynamic arrays.

*/

namespace Xceed.Pdf
{
	public class FontReferenceCollection
	{
		/// <summary>
		/// Starts with room for 10 items.
		/// </summary>
		public FontReferenceCollection()
			: this( 10 )
		{

		}

				//-------------------------------------------------

		public FontReferenceCollection( int capacity )
		{
			// Capacity zero is allowed, because Grow turns it into 1.
			_capacity		=	capacity; 
			_growCapacity	=	0;
			_buffer			=	new FontReference[ capacity ];
			_size			=	0;
		}

				//-------------------------------------------------

		public FontReference[]	Buffer
		{
			// Returns the live array, not a copy; its length is the capacity, and Grow replaces
			// it, so a held reference stops tracking the collection after growth.
			get { return _buffer; }
		}

				//-------------------------------------------------

		public int	Size
		{
			get { return _size; }
		} 

				//-------------------------------------------------

		public int	GrowCapacity
		{
			get { return _growCapacity; }
			set { _growCapacity	=	value; }
		}

				//-------------------------------------------------


		public FontReference	this[ int index ]
		{
			// Checked only against the array length, not Size.
			get {  return _buffer[ index ]; }
			set {  _buffer[ index ] = value; }
		} 

				//-------------------------------------------------

		private void	Grow()
		{
			// A GrowCapacity of zero doubles the capacity, e.g. 10 becomes 20 and then 40, and a
			// capacity of zero becomes 1. Any other value is added as a fixed step.
			if( _growCapacity == 0 )
			{
				_capacity	+=	( _capacity > 0 ) ? _capacity : 1;
			}
			else
			{
				_capacity	+=	_growCapacity;
			}

			FontReference[] new_buffer	=	new FontReference[ _capacity ];

			for( int i = 0; i < _size; i++ )
			{
				new_buffer[i]	=	_buffer[ i ];
			}

			_buffer	=	new_buffer;
		}

				//-------------------------------------------------

		private void	ShiftRight( int index, int shift )
		{
			// Moves items from the last one down to index, so no item is overwritten before it
			// moves; e.g. size 3, index 1, shift 1 moves [2] to [3], then [1] to [2], and size
			// becomes 4. The caller must already have capacity for size plus shift.
			int i	=	0;
			while( _size - i > index )
			{
				i++;
				_buffer[ _size + shift - i ]	=	_buffer[ _size - i ];
				_buffer[ _size - i ]			=	null;
			}
		
			_size	+=	shift;
		}

				//-------------------------------------------------

		private void	ShiftLeft( int index, int shift )
		{
			// index is the first item kept after the removed run and shift is the run length;
			// items from j = index are copied down to i = index - shift.
			int i		=	index - shift;
			int j		=	index;
			int count	=	i;
			int new_size=	0;

			while( count < _size )
			{
				// The bounds check stops copies past the end, and new_size counts the survivors
				// moved down.
				if( i >= 0 && i < _size && j >= 0 && j < _size )
				{
					_buffer[ i ]	=	_buffer[ j ];
					new_size++;
				}

				i++;
				j++;
				count++;
			}

			// Items before the run plus those moved; e.g. size 4, Remove(1) gives ShiftLeft(2, 1),
			// which moves two items, so size = 2 - 1 + 2 = 3.
			_size	=	index - shift + new_size;
			
			if( _size	<	0 )
			{
				_size	=	0;
			}
		}


				//-------------------------------------------------

		public int	Add( FontReference value )
		{

			if( _size >= _capacity )
			{
				Grow();
			}

			_buffer[ _size ]	=	value;
			_size++;

			// Returns the new item's index.
			return	_size - 1;
		}

				//-------------------------------------------------
		
		public void	Add( FontReference[] buffer )
		{
			Add( buffer, 0, buffer.Length );
		}
		
		public void	Add( FontReference[] buffer, int size )
		{
			Add( buffer, 0, size );
		}

		public void	Add( FontReference[] buffer, int offset, int size )
		{
			int i		=	offset;
			int end		=	buffer.Length;
			// Clips the range to the source array; e.g. offset 2 and size 10 on a 5-item array
			// copies 3 items.
			if( offset + size < end )
			{
				end		=	offset + size;
			}

			// Loops, because one fixed step may not be enough.
			while( _size + end - i > _capacity )
			{
				Grow();
			}
			
			while( i < end )
			{
				_buffer[ _size ]	=	buffer[ i ];
				_size++;
				i++;
			}
		}
		
				//-------------------------------------------------

		public void	Insert( FontReference value, int index )
		{

			// An index at or past the end appends.
			if( index >= _size )
			{
				Add( value );
				return;
			}

			if( _size >= _capacity )
			{
				Grow();
			}

			ShiftRight( index, 1 );

			_buffer[ index ]	=	value;

			
		}
			
				//-------------------------------------------------


		public void	Insert( FontReference[] buffer, int index )
		{
			Insert( buffer, 0, buffer.Length, index );
		}

		public void	Insert( FontReference[] buffer, int size, int index )
		{
			Insert( buffer, 0, size, index );
		}

		public void	Insert( FontReference[] buffer, int offset, int size, int index )
		{
			if( index >= _size )
			{
				Add( buffer, offset, size );
				return;
			}

			int	i		=	offset;
			int end		=	buffer.Length;
			if( offset + size < end )
			{
				end		=	offset + size;
			}

			while( _size + end - i > _capacity )
			{
				Grow();
			}

			// Shifts by the clipped item count, so the gap matches what is copied.
			ShiftRight( index, end - i );

			while( i < end )
			{
				_buffer[ index ]	=	buffer[ i ];
				index++;
				i++;
			}
		}

				//-------------------------------------------------

		public void	Remove( int index )
		{
			ShiftLeft( index + 1, 1 );
		}
	
		public void	Remove( int index, int count )
		{
			// Removes count items starting at index.
			ShiftLeft( index + count, count );
		}

				//-------------------------------------------------

		public void	Clear()
		{
			// Nulls the used slots so they drop their references, but keeps the capacity.
			for( int i = 0; i < _size; i++ )
			{
				_buffer[i]	=	null;
			}
			_size	=	0;
		}

		private FontReference[]	_buffer;
		private int				_size;
		private int				_capacity;
		private int				_growCapacity;

				//-------------------------------------------------

	}
}
