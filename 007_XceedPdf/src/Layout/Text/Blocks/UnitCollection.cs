/*
 * Keeps Unit references in an array-backed list that grows on demand; Line uses one for its units
 * and Flow keeps one for its composed units. Add and Insert call Grow first when the array is
 * full, Insert opens a gap with ShiftRight, and Remove closes it with ShiftLeft. Only the first
 * Size slots hold live items, while the array length is the capacity.
 */
using System;

namespace Xceed.Pdf.Layout.Text.Blocks
{
	public class UnitCollection
	{
		/// <summary>
		/// Backing array exposed through Buffer. Grow replaces it, so a reference taken before a
		/// grow keeps pointing at the old array.
		/// </summary>
		private Unit[] _buffer;
		private Int32 _size;
		private Int32 _capacity;
		/// <summary>
		/// Fixed growth step. Zero means the capacity doubles, and a zero capacity becomes one.
		/// </summary>
		private Int32 _growCapacity;

		public UnitCollection() : this( 10 )
		{
		}

		public UnitCollection( Int32 capacity )
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new Unit[capacity];
			_size = 0;
		}

		public Unit[]		Buffer
		{
			get{ return _buffer; }
		}

		public Int32		Size
		{
			get{ return _size; }
		}

		public Int32		GrowCapacity
		{
			get{ return _growCapacity; }
			set{ _growCapacity = value; }
		}

		public Unit		this[Int32 index]
		{
			get{ return _buffer[index]; }
			set{ _buffer[index] = value; }
		}

		private void Grow()
		{
			if( _growCapacity == 0 )
			{
				_capacity += ( _capacity > 0 ) ? _capacity : 1;
			}
			else
			{
				_capacity += _growCapacity;
			}

			Unit[] newBuffer = new Unit[_capacity];

			for( Int32 index = 0 ; index < _size ; index++ )
			{
				newBuffer[index] = _buffer[index];
			}

			_buffer = newBuffer;
		}

		private void ShiftRight( Int32 index, Int32 shift )
		{
			Int32 off = 0;

			// Moves items from the tail back toward index so none is overwritten before it is
			// copied. With size 4, index 1 and shift 2 it writes slots 5, 4 and 3 and leaves slots
			// 1 and 2 null. The caller must already have grown the array to at least size plus
			// shift.
			while( ( _size - off ) > index )
			{
				off++;

				_buffer[_size+shift-off] = _buffer[_size-off];
				_buffer[_size-off] = null;
			}

			_size += shift;
		}

		private void ShiftLeft( Int32 index, Int32 shift )
		{
			Int32 index1 = index - shift;
			Int32 index2 = index;

			Int32 index3 = index1;
			Int32 removed = 0;

			while( index3 < _size )
			{
				if( ( index1 >= 0 )
					&& ( index1 < _size )
					&& ( index2 >= 0 )
					&& ( index2 < _size ) )
				{
					_buffer[index1] = _buffer[index2];

					removed++;
				}

				index1++;
				index2++;
				index3++;
			}

			// The new size is the start of the removed range plus the number of items moved down.
			// With size 5, Remove(1) gives 1 plus 3, which is 4. A range that runs past the end
			// moves nothing, so the list is cut at the range start.
			_size = ( index - shift ) + removed;

			if( _size < 0 )
			{
				_size = 0;
			}
		}

		public Int32 Add( Unit value )
		{
			if( _size >= _capacity )
			{
				Grow();
			}

			_buffer[_size] = value;
			_size++;

			return ( _size - 1 );
		}

		public void Add( Unit[] buffer )
		{
			Add( buffer, 0, buffer.Length );
		}

		public void Add( Unit[] buffer, Int32 size )
		{
			Add( buffer, 0, size );
		}

		public void Add( Unit[] buffer, Int32 offset, Int32 size )
		{
			Int32 count = buffer.Length;
			Int32 copied = offset;

			// Copies only up to the end of the source array. Offset 2 and size 3 on a 10-item
			// array copy items 2 to 4.
			if( count > ( offset + size ) )
			{
				count = offset + size;
			}

			while( ( _size + count - copied ) > _capacity )
			{
				Grow();
			}

			for( ; copied < count ; copied++ )
			{
				_buffer[_size] = buffer[copied];
				_size++;
			}
		}

		public void Insert( Unit value, Int32 index )
		{
			if( index >= _size )
			{
				Add( value );
				return ;
			}

			if( _size >= _capacity )
			{
				Grow();
			}

			ShiftRight( index, 1 );
			_buffer[index] = value;
		}

		public void Insert( Unit[] buffer, Int32 index )
		{
			Insert( buffer, 0, buffer.Length, index );
		}

		public void Insert( Unit[] buffer, Int32 size, Int32 index )
		{
			Insert( buffer, 0, size, index );
		}

		public void Insert( Unit[] buffer, Int32 offset, Int32 size, Int32 index )
		{
			if( index >= _size )
			{
				Add( buffer, offset, size );
				return ;
			}

			Int32 count = buffer.Length;
			Int32 inserted = offset;

			if( count > ( offset + size ) )
			{
				count = offset + size;
			}

			while( ( _size + count - inserted ) > _capacity )
			{
				Grow();
			}

			ShiftRight( index, count - inserted );

			for( ; inserted < count ; inserted++ )
			{
				_buffer[index] = buffer[inserted];
				index++;
			}
		}

		public void Remove( Int32 index )
		{
			ShiftLeft( index + 1, 1 );
		}

		public void Remove( Int32 index, Int32 count )
		{
			ShiftLeft( index + count, count );
		}

		public void Clear()
		{
			for( Int32 index = 0 ; index < _size ; index++ )
			{
				_buffer[index] = null;
			}
			_size = 0;
		}
	}
}
