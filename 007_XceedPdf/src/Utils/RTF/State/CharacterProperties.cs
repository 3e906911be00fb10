/*
 * Holds the character formatting of one RTF parsing state: six on/off flags plus font index, font
 * size, text color and background color. The four numeric values start at -1 to mark them as not
 * yet set. Changed is a plain flag that no member of this class sets on its own. Value lets a
 * caller copy another instance's settings into this object while keeping the same reference.
 */
namespace Xceed.Pdf.Utils.RTF.State
{
	public class CharacterProperties
	{
		private bool _bold;
		private bool _italic;
		private bool _underline;
		private bool _capital;
		private bool _subscript;
		private bool _superscript;
		private int _fontIndex;
		private int _fontSize;
		private int _color;
		private int _backColor;
		private bool _changed;

		public CharacterProperties()
		{
			_bold = false;
			_italic = false;
			_underline = false;
			_capital = false;
			_subscript = false;
			_superscript = false;

			// -1 marks "not set"; any real index or size read from the RTF replaces it.
			_fontIndex = -1;
			_fontSize = -1;
			_color = -1;
			_backColor = -1;

			_changed = false;
		}

		public bool Bold
		{
			get { return _bold; }
			set { _bold = value; }
		}

		public bool Italic
		{
			get { return _italic; }
			set { _italic = value; }
		}

		public bool Underline
		{
			get { return _underline; }
			set { _underline = value; }
		}

		public bool Capital
		{
			get { return _capital; }
			set { _capital = value; }
		}

		public bool Subscript
		{
			get { return _subscript; }
			set { _subscript = value; }
		}

		public bool Superscript
		{
			get { return _superscript; }
			set { _superscript = value; }
		}

		public int FontIndex
		{
			get { return _fontIndex; }
			set { _fontIndex = value; }
		}

		public int FontSize
		{
			get { return _fontSize; }
			set { _fontSize = value; }
		}

		public int Color
		{
			get { return _color; }
			set { _color = value; }
		}

		public int BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}

		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		/// <summary>
		/// The getter returns this live instance and not a copy. To keep a snapshot, copy it into a
		/// separate instance through the setter.
		/// </summary>
		public CharacterProperties Value
		{
			get { return this ; }
			set
			{
				// A null source is ignored, so the current settings stay unchanged.
				if( value != null )
				{
					_bold        = value.Bold;
					_italic      = value.Italic;
					_underline   = value.Underline;
					_capital     = value.Capital;
					_subscript   = value.Subscript;
					_superscript = value.Superscript;

					_fontIndex  = value.FontIndex;
					_fontSize   = value.FontSize;
					_color      = value.Color;
					_backColor  = value.BackColor;

					_changed = value.Changed;
				}
			}
		}
	}
}
