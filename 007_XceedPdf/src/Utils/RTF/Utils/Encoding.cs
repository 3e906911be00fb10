/*
 * Maps a character to the character that the current code page decodes from its low byte. Each
 * result is cached, and the cache is dropped whenever the code page changes, so cached entries
 * always belong to the current code page.
 */
using System;
using System.Text;

using Xceed.Pdf.Utils.Collections;

namespace Xceed.Pdf.Utils.RTF.Utils
{
	public class Encoding
	{
		private CharHash _hash;
		private int _codePage;

		public Encoding() : this( 0 ) 
		{
		}

		public Encoding( int codePage ) 
		{
			_hash = new CharHash( 50 );
			_codePage = codePage;
		}

		public int CodePage 
		{
			get { return _codePage; }
			set
			{
				// Assigning the same code page keeps the cache.
				if( _codePage != value )
				{
					_hash = new CharHash( 50 );
				}
				_codePage = value;
			}
		}

		public char Encode( char ch )
		{
			if( ! _hash.Contains( ch ) )
			{
				byte[] bytes = new byte[1];

				bytes[ 0 ] = (byte) ch ;
				Char[] byteChars = System.Text.Encoding.GetEncoding( _codePage ).GetChars( bytes );

				_hash.Add( ch, byteChars[ 0 ] );
			}

			return _hash.Value( ch );
		}
	}
}
