/*
 * An atom for one character with its style and optional hyperlink. The parameterless constructor
 * gives a space with no style or hyperlink, and every constructor sets the type to Char.
 */
using System;

namespace Xceed.Pdf.Layout.Text.Atoms
{
	public class CharAtom : Atom
	{
		private Char _ch;
		private Style _style;


		public CharAtom()
			: this( ' ', null, null )
		{


		}


		public CharAtom( Char ch, Style style )
			: this( ch, style, null )
		{


		}


		public CharAtom( Char ch, Style style, Hyperlink hyperlink )
		{
			_type = AtomType.Char;

			_ch = ch;
			_style = style;
			_hyperlink = hyperlink;
		}


		public Char Char
		{
			get
			{
				return _ch;
			}
			set
			{
				_ch = value;
			}
		}


		public Style Style
		{
			get
			{
				return _style;
			}
			set
			{
				_style = value;
			}
		}
	}
}
