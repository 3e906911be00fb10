/*
 * Stores atoms in a growable array in insertion order, with the same growth and shifting rules as
 * the other collections in this program. Capacity starts at 10 unless given, and doubles when full
 * or grows by GrowCapacity when that is nonzero. Insert opens a gap with ShiftRight, and Remove
 * closes it with ShiftLeft, which also recomputes the size.
 */
using System;

namespace Xceed.Pdf.Atoms
{
	public class AtomCollection
	{
		#region data-members

		private Atom[]		_buffer;
		private int			_size;
		private int			_capacity;
		/// <summary>
		/// Zero doubles the capacity on each growth; a nonzero value is added to the capacity
		/// instead.
		/// </summary>
		private int			_growCapacity;

		#endregion

		#region construtors and destructor

		public AtomCollection() :
			this( 10 )
		{
		}

		public AtomCollection( int capacity )
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new Atom[capacity];
			_size = 0;
		}

		#endregion

		#region public functions

		public Atom[] Buffer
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

		public Atom this[int index]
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
		/// Grows the capacity by one step and copies the used items into a fresh array. With
		/// default settings the sizes run 10, 20, 40, and a capacity of 0 becomes 1.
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

			Atom [] buffer = new Atom[_capacity];
			for ( int i = 0; i < _size; ++i )
			{
				buffer[i] = _buffer[i];
			}
			_buffer = buffer;
		}

		/// <summary>
		/// Moves the items from index to the end up by shift, starting at the last item so that
		/// nothing is overwritten before it is moved, then adds shift to _size. The buffer must
		/// already hold _size + shift items.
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
		/// Copies the items starting at index down by shift and sets the size to index - shift plus
		/// the number of copies that landed inside the old size, never below zero. For example,
		/// Remove(0, 2) on 3 items calls ShiftLeft(2, 2): item 2 moves to slot 0 and the size
		/// becomes 0 + 1 = 1.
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
		/// Appends the atom, growing first when full, and returns its index.
		/// </summary>
		public int Add( Atom value )
		{
			if ( _size >= _capacity )
			{
				Grow();
			}
			_buffer[_size] = value;
			++_size;
			return ( _size - 1 );
		}
		
		public void Add( Atom[] buffer )
		{
			Add( buffer, 0, buffer.Length );
		}

		public void Add( Atom[] buffer, int size )
		{
			Add( buffer, 0, size );
		}

		public void Add( Atom[] buffer, int offset, int size )
		{
			int min = offset;
			// Clips the copy range to the source length, so offset + size past the end copies only
			// what exists.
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
		/// Appends when index is at or past the end; otherwise it grows if full and shifts later
		/// items right by one before storing.
		/// </summary>
		public void Insert( Atom value, int index )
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

		public void Insert( Atom[] buffer, int index )
		{
			Insert( buffer, 0, buffer.Length, index );
		}

		public void Insert( Atom[] buffer, int size, int index )
		{
			Insert( buffer, 0, size, index );
		}

		/// <summary>
		/// Grows until every clipped item fits, opens a gap of that many slots at index, then
		/// copies the items in order.
		/// </summary>
		public void Insert( Atom[] buffer, int offset, int size, int index )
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
		/// Deletes one item by pulling the later items down.
		/// </summary>
		public void Remove( int index )
		{
			ShiftLeft( index + 1, 1 );
		}

		/// <summary>
		/// Deletes count items starting at index.
		/// </summary>
		public void Remove( int index, int count )
		{
			ShiftLeft( index + count, count );
		}

		/// <summary>
		/// Releases the references in the used slots and resets the size; the capacity stays.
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
}
