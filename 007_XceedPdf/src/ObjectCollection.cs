using System;

namespace Xceed.Pdf
{
    /// <summary>
    /// A growable array of objects. The size counts the used slots, and the capacity is the buffer
    /// length.
    /// </summary>
    public class ObjectCollection
    {
        private Object[] _buffer;

        private int _size;
        private int _capacity;
        private int _growCapacity;

        public ObjectCollection() : this( 10 )
        {
        }

        public ObjectCollection( int capacity )
        {
            _capacity = capacity;
            _growCapacity = 0;
            _buffer = new Object[ capacity ];
            _size = 0;
        }

        public Object[] Buffer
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
            set
            {
                _growCapacity = value;
            }
            get
            {
                return _growCapacity;
            }
        }

        public Object this[ int index ]
        {
            set
            {
                _buffer[ index ] = value;
            }
            get
            {
                return _buffer[ index ];
            }
        }

        private void Grow()
        {
            // With a grow step of 0, the capacity doubles, and a capacity of 0 grows to 1 first.
            if( _growCapacity == 0 )
                _capacity += ( _capacity > 0 ) ? _capacity : 1;
            else
                _capacity += _growCapacity;

            Object[] buffer = new Object[ _capacity ];
            for( int i = 0; i < _size; i++ )
                buffer[ i ] = _buffer[ i ];
            _buffer = buffer;
        }

        /// <summary>
        /// Moves the items from index onwards right by shift, working from the end so nothing is
        /// overwritten, and nulls the slots it vacates. The capacity must already cover size plus
        /// shift.
        /// </summary>
        private void ShiftRight( int index, int shift )
        {
            int c = 0;

            while( _size - c > index )
            {
                c++;
                _buffer[ _size + shift - c ] = _buffer[ _size - c ];
                _buffer[ _size - c ] = null;
            }

            _size += shift;
        }

        /// <summary>
        /// Moves the items from index onwards left by shift, overwriting the removed range. Only
        /// copies whose source and target are in range count. The new size is the kept prefix plus
        /// the moved items. For example, with a size of 5, removing 2 at index 1 (index 3, shift 2)
        /// moves 2 items and leaves a size of 3. The vacated slots are not nulled.
        /// </summary>
        private void ShiftLeft( int index, int shift )
        {
            int c0 = index - shift;
            int c1 = index;
            int cc = c0;
            int shiftCount = 0;

            while( cc < _size )
            {
                if( ( c0 >= 0 ) && ( c0 < _size ) && ( c1 >= 0 ) && ( c1 < _size ) )
                {
                    _buffer[ c0 ] = _buffer[ c1 ];
                    shiftCount++;
                }

                c0++;
                c1++;
                cc++;
            }

            _size = index - shift + shiftCount;
            if( _size < 0 )
                _size = 0;
        }

        /// <summary>
        /// Adds the specified value at the end of this collection.
        /// The collection size is increased by one.
        /// If the collection size is greater that or equal to the collection
        /// capacity, the collection is grown.
        /// </summary>
        /// <returns>
        /// the index where the value has been inserted 
        /// </returns>
        public int Add( Object value )
        {
            if( _size >= _capacity )
                Grow();

            _buffer[ _size ] = value;
            _size++;

            return ( _size - 1 );
        }

        /// <summary>
        /// Adds the values of the specified array to this collection.
        /// The collection is grown while the value count does not fit the collection capacity.
        /// </summary>
        public void Add( Object[] buffer )
        {
            Add( buffer, 0, buffer.Length );
        }

        /// <summary>
        /// Adds the values of the specified array to this collection.
        /// The collection is grown while the value count does not fit the collection capacity.
        /// </summary>
        public void Add( Object[] buffer, int size )
        {
            Add( buffer, 0, size );
        }

        /// <summary>
        /// <paramref name="size"/> items of the specified array, starting at <paramref name="offset"/>, are added to this collection.
        /// The collection is grown while the value count does not fit the collection capacity.
        /// </summary>
        public void Add( Object[] buffer, int offset, int size )
        {
            int index = offset;
            int end = buffer.Length;

            // The count is clamped to the end of the source array. An offset past the end adds
            // nothing.
            if( end > offset + size )
                end = offset + size;

            // Grows repeatedly until the whole range fits, so a single call can grow the buffer
            // more than once.
            while( ( _size + end - index ) > _capacity )
                Grow();

            while( index < end )
            {
                _buffer[ _size ] = buffer[ index ];
                _size++;
                index++;
            }
        }

        /// <summary>
        /// Inserts the specified value at the specified index.
        /// The collection size is increased by one.
        /// All items that follow the specified index are shifted to the right.
        /// If the collection size is greater that or equal to the collection
        /// capacity, the collection is grown.
        /// </summary>
        public void Insert( Object value, int index )
        {
            // An index at or past the end appends instead, so the item lands at Size rather than
            // at that index.
            if( index >= _size )
            {
                Add( value );
                return;
            }

            if( _size >= _capacity )
                Grow();

            ShiftRight( index, 1 );

            _buffer[ index ] = value;
        }

        /// <summary>
        /// Inserts the specified array at the specified index.
        /// </summary>
        public void Insert( Object[] buffer, int index )
        {
            Insert( buffer, 0, buffer.Length, index );
        }

        /// <summary>
        /// Inserts the specified array at the specified index.
        /// </summary>
        public void Insert( Object[] buffer, int size, int index )
        {
            Insert( buffer, 0, size, index );
        }

        /// <summary>
        /// Inserts the specified number of items from the specified array at the specified index.
        /// </summary>
        public void Insert( Object[] buffer, int offset, int size, int index )
        {
            if( index >= _size )
            {
                Add( buffer, offset, size );
                return;
            }

            int c = offset;
            int end = buffer.Length;

            if( end > offset + size )
                end = offset + size;

            while( ( _size + end - c ) > _capacity )
                Grow();

            // The gap is opened first, then filled in source order starting at index.
            ShiftRight( index, end - c );

            while( c < end )
            {
                _buffer[ index ] = buffer[ c ];
                index++;
                c++;
            }
        }

        /// <summary>
        /// Removes an item at specified index.
        /// All elements that follow the specified index are shifted to the left.
        /// The collection size is decreased by one.
        /// </summary> 
        public void Remove( int index )
        {
            ShiftLeft( index + 1, 1 );
        }

        /// <summary>
        /// Removes specified number of items starting from specified index.
        /// All elements that follow the removed elements are shifted to the left.
        /// The collection size is decreased by the number of removed items.
        /// </summary>
        public void Remove( int index, int count )
        {
            ShiftLeft( index + count, count );
        }

        /// <summary>
        /// Drops all the values.
        /// </summary>
        /// <remarks>
        /// Collection capacity is unchanged.
        /// </remarks>
        public void Clear()
        {
            // WHY: to enable garbage collection
            for( int i = 0; i < _size; i++ )
                _buffer[ i ] = null;
            _size = 0;
        }
    }
}
