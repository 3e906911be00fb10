/*
 * Defines the separator units that sit between words in a line. A base Separator is tagged
 * UnitType.Separator and holds an optional style and hyperlink. Four subclasses only overwrite the
 * subtype after the base constructor has set it to Default. Subtype has no setter, so it changes
 * only through derived classes.
 */
using Xceed.Pdf.Layout;

namespace Xceed.Pdf.Layout.Text.Blocks
{
	public class Separator : Unit
	{
		protected SeparatorType _subtype;
		protected Style _style;
		protected Hyperlink  _hyperlink;

		public Separator()
		{
			_type = UnitType.Separator;
			_subtype = SeparatorType.Default;
			_style = null;
			_hyperlink = null;
		}

		public SeparatorType		Subtype
		{
			get{ return _subtype; }
		}

		public Style				Style
		{
			get{ return _style; }
			set{ _style = value; }
		}

		public Hyperlink			Hyperlink
		{
			get{ return _hyperlink; }
			set{ _hyperlink = value; }
		}
	}

	public class EOLSeparator : Separator
	{
		public EOLSeparator()
		{
			_subtype = SeparatorType.EOL;
		}
	}

	public class EOPSeparator : Separator
	{
		public EOPSeparator()
		{
			_subtype = SeparatorType.EOP;
		}
	}

	public class SpaceSeparator : Separator
	{
		public SpaceSeparator()
		{
			_subtype = SeparatorType.Space;
		}
	}

	public class TabSeparator : Separator
	{
		public TabSeparator()
		{
			_subtype = SeparatorType.Tab;
		}
	}
}
