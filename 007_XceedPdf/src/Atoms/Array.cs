/*
 * Serializes an ordered list of atoms as a bracketed array with items separated by spaces. It can
 * break lines every WrapBound items, or write a lone item bare when Shrink is set.
 */
using System;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Array : Atom
	{
		#region data-members
	
		private AtomCollection		_content;
		private int					_wrapBound;
		/// <summary>
		/// When set, an array holding exactly one item is written as that item alone, without
		/// brackets.
		/// </summary>
		private bool				_shrink;
		
		#endregion

		#region construtors and destructor

		public Array()
		{
			_content = new AtomCollection();
			_wrapBound = 0;
			_shrink = false;
		}

		#endregion

		#region public functions

		public AtomCollection Content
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

		public bool Shrink
		{
			get
			{
				return _shrink;
			}
			set
			{
				_shrink = value;
			}
		}

		public override void Write( IOutputStream stream )
		{
			if ( _content.Size == 1 && _shrink )
			{
				Atom atom = _content[0];
				atom.Write( stream );

				return;
			}
			
			// WrapBound 1 gives brackets and items their own lines. WrapBound 3 with 5 items
			// writes items 1 to 3 space-separated, then a line feed, then items 4 and 5. No
			// separator follows the last item.
			if ( _wrapBound == 1 )
			{
				stream.Write( "[" );
				stream.Write( (byte)0x0A );
			}
			else
			{
				stream.Write( "[ " );
			}
			
			int count = 0;
			int size = _content.Size;
			Atom token = null;
			while( count < size )
			{
				token = _content[count];
				token.Write( stream );
				
				if ( _wrapBound > 0 )
				{
					if ( count < size - 1 )
					{
						if ( ( count + 1 ) % _wrapBound == 0 )
						{
							stream.Write( (byte)0x0A );
						}
						else
						{
							stream.Write( " " );
						}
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
				stream.Write( "]" );
			}
			else
			{
				stream.Write( " ]" );
			}
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
