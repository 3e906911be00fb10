using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
	// **************************************************************************
	// ** Class Widths
	// **************************************************************************

	public class Widths : Object
	{
		// FIELDS
		private int _size;
		private int _maxSize;
		private int[] _content;
		private bool _solid;

		// PROPERTIES
		// public Content
		public int[] Content
		{
			get { return _content; }
		}

		// Size
		public int Size
		{
			get { return _size; }
		}

		// Solid
		public bool Solid
		{
			get { return _solid; }
			set { _solid = value; }
		}

		// METHODS
		public int this[ int index ]
		{
			get
			{
				return _content[ index ];
			}

			set
			{
				_content[ index ] = value;
			}
		}

		/// <summary>
		/// Capacity is fixed at 256 entries, one per single-byte character code.
		/// </summary>
		public Widths()
		{
			_size = 0;
			_maxSize = 256;
			_content = new int[ _maxSize ];
			_solid = false;
		}

		/// <summary>
		/// Values past the 256th are dropped without an error, so Size never exceeds 256.
		/// </summary>
		public void Add( int value )
		{
			if( _size < _maxSize )
			{
				//set element value
				_content[ _size ] = value;
				//increment size
				_size++;
			}
		}

		/// <summary>
		/// Only the first Size entries are written; the rest of the buffer is ignored.
		/// </summary>
		protected override void WriteBody( IOutputStream stream )
		{
			Array content = new Array();
			// Sixteen numbers per output line.
			content.WrapBound = 16;

			AtomCollection items = content.Content;

			if( _solid )
			{
				for( int k = 0; k < _size; k++ )
				{
					//put the element on current line
					items.Add( new Xceed.Pdf.Atoms.Integer( _content[ k ] ) );
				}
			}
			else
			{
				// When not solid, six extra widths of 500 are written just before index 26, so the
				// output holds Size + 6 numbers once Size exceeds 26. Example: Size 30 writes 36
				// widths, and the value stored at 26 lands in position 32.
				for( int k = 0; k < _size; k++ )
				{
					//before the element at index 26 insert six widths of 500
					if( k == 26 )
					{
						//put 6 widths
						for( int m = 0; m < 6; m++ )
						{
							//add element on current line
							items.Add( new Xceed.Pdf.Atoms.Integer( 500 ) );
						}
					}

					//put the element on current line
					items.Add( new Xceed.Pdf.Atoms.Integer( _content[ k ] ) );
				}
			}

			content.Write( stream );
		}
	}
}
