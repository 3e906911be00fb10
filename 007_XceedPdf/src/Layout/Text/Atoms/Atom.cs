/*
 * Base of the text atoms, holding a type tag and an optional hyperlink; the subclass constructors
 * set the tag to Char or Image.
 */
using System;

namespace Xceed.Pdf.Layout.Text.Atoms
{
	public class Atom
	{
		protected AtomType _type;
		protected Hyperlink _hyperlink;


		public Atom()
		{
			_type = AtomType.Default;
			_hyperlink = null;
		}


		public AtomType Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}


		public Hyperlink Hyperlink
		{
			get
			{
				return _hyperlink;
			}
			set
			{
				_hyperlink = value;
			}
		}
	}
}
