/*
 * Holds Brick references, such as a Word's bricks, packed at the front of an array that is
 * reallocated larger when needed, with Size counting those in use. Area.Draw reads them by index
 * from 0 to Size - 1. Adds and inserts call Grow until the items fit, and inserts and removals in
 * the middle shift the later bricks with ShiftRight and ShiftLeft.
 */
using System;

namespace Xceed.Pdf.Layout.Text.Blocks
{
	public class BrickCollection
	{
		private Brick[] _buffer;
		private int _size;
		private int _capacity;
		private int _growCapacity;


		public BrickCollection()
			: this( 10 )
		{


		}


		public BrickCollection( int capacity )
		{
			_capacity = capacity;
			_growCapacity = 0;

			_buffer = new Brick[ capacity ];
			_size = 0;
		}


		public Brick[] Buffer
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


		/// <summary>
		/// Works on the backing array directly, so a write replaces a brick but leaves Size
		/// unchanged.
		/// </summary>
		public Brick this[ int index ]
		{
			get
			{
				return _buffer[ index ];
			}
			set
			{
				_buffer[ index ] = value;
			}
		}


		/// <summary>
		/// With GrowCapacity 0 the capacity doubles (10, 20, 40); otherwise it grows by that fixed
		/// step. A capacity of 0 with step 0 grows to 1 first.
		/// </summary>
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

			Brick[] tempBuffer = new Brick[ _capacity ];
			for( int i = 0; i < _size; i++ )
				tempBuffer[ i ] = _buffer[ i ];

			_buffer = tempBuffer;
		}


		/// <summary>
		/// Shifts slots index to Size - 1 up by shift, last first so nothing is overwritten early,
		/// nulls each vacated slot and adds shift to Size. Callers grow the buffer to Size + shift
		/// beforehand.
		/// </summary>
		private void ShiftRight( int index, int shift )
		{
			int moves = 0;
			while( _size - moves > index )
			{
				moves++;
				_buffer[ _size + shift - moves ] = _buffer[ _size - moves ];
				_buffer[ _size - moves ] = null;
			}

			_size += shift;
		}


		/// <summary>
		/// Copies the bricks from slot index onward down by shift, then sets Size to index - shift
		/// plus the copies made, never below 0. Example: Remove(1, 2) on 5 bricks copies slots 3
		/// and 4 into 1 and 2, leaving Size 3.
		/// </summary>
		private void ShiftLeft( int index, int shift )
		{
			int from = index - shift;
			int to = index;

			int copied = 0;
			for( int m = from; m < _size; m++ )
			{
				if( ( from >= 0 ) && ( from < _size ) && ( to >= 0 ) && ( to < _size ) )
				{

					_buffer[ from ] = _buffer[ to ];
					copied++;
				}

				from++;
				to++;
			}

			_size = index - shift + copied;
			if( _size < 0 )
				_size = 0;
		}


		public int Add( Brick value )
		{
			if( _size >= _capacity )
				Grow();

			_buffer[ _size ] = value;
			_size++;

			return ( _size - 1 );
		}


		public void Add( Brick[] buffer )
		{
			Add( buffer, 0, buffer.Length );
		}


		public void Add( Brick[] buffer, int size )
		{
			Add( buffer, 0, size );
		}


		/// <summary>
		/// Appends at most size bricks from offset and stops at the end of the source. It calls
		/// Grow repeatedly, because one step may not make room for them all.
		/// </summary>
		public void Add( Brick[] buffer, int offset, int size )
		{
			int i = offset;
			int l = buffer.Length;
			if( l > offset + size )
				l = offset + size;

			while( _size + l - i > _capacity )
				Grow();

			while( i < l )
			{
				_buffer[ _size ] = buffer[ i ];
				_size++;

				i++;
			}
		}


		public void Insert( Brick value, int index )
		{
			if( index >= _size )
			{
				Add( value );
			}
			else
			{
				if( _size >= _capacity )
					Grow();

				ShiftRight( index, 1 );
				_buffer[ index ] = value;
			}
		}


		public void Insert( Brick[] buffer, int index )
		{
			Insert( buffer, 0, buffer.Length, index );
		}


		public void Insert( Brick[] buffer, int size, int index )
		{
			Insert( buffer, 0, size, index );
		}


		public void Insert( Brick[] buffer, int offset, int size, int index )
		{
			if( index >= _size )
			{
				Add( buffer, offset, size );
			}
			else
			{
				int i = offset;
				int l = buffer.Length;
				if( l > offset + size )
					l = offset + size;

				while( _size + l - i > _capacity )
					Grow();

				ShiftRight( index, l - i );
				while( i < l )
				{
					_buffer[ index ] = buffer[ i ];
					index++;

					i++;
				}
			}
		}

		public void Remove( int index )
		{
			ShiftLeft( index + 1, 1 );
		}


		public void Remove( int index, int count )
		{
			ShiftLeft( index + count, count );
		}


		public void Clear()
		{
			for( int i = 0; i < _size; i++ )
				_buffer[ i ] = null;

			_size = 0;
		}
	}
}
