/*
 * Holds one font-table entry: an index, a family, a charset and a name. The name can be replaced
 * whole through Name or built up one character at a time through ProcessNameChar.
 */
using System;

namespace Xceed.Pdf.Utils.RTF.Font
{
	public class Font
	{
		private int              _index;
		private FontFamily       _family;
		private Text.StringBuffer _name;
		private int              _charset;


		public Font( )
		{
			_index   = 0;
			_family  = FontFamily.Default;
			_name    = new Text.StringBuffer( 35 );
			_charset = 238;
		}

		#region Properties

		public int Index {
			get { return _index; }
			set { _index = value; }
		}

		public FontFamily Family {
			get { return _family; }
			set { _family = value; }
		}

		public string Name {
			get { return _name.ToString( ); }
			set {
				_name.Clear( );
				_name.Add( value );
			}
		}

		public int Charset {
			get { return _charset; }
			set { _charset = value; }
		}

		#endregion

		/// <summary>
		/// Semicolons are dropped and every other character is appended. A name fed in with its
		/// closing ';' is therefore stored without it.
		/// </summary>
		public void ProcessNameChar( char ch )
		{
			if( 
				ch != ';' )
				_name.Add( ch );
		}

	}
}
