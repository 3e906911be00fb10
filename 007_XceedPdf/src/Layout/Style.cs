using System.Drawing;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout
{
	/// <summary>
	/// How a run of text is drawn: its font (or a local font), brush and pen, the font variant and
	/// the extra char, word and tab spacing (0 keeps the font's own widths).
	/// </summary>
	public class Style
	{
		private System.Drawing.Font _font;
		private LocalFont _localFont;
		private Brush _brush;
		private Pen _pen;
		private FontVariant _fontVariant;
		private float _charSpacing;
		private float _wordSpacing;
		private float _tabSpacing;

		public Style()
		{
			_fontVariant = FontVariant.Normal;
		}

		public Style( System.Drawing.Font font, Brush brush, Pen pen ) : this()
		{
			_font = font;
			_brush = brush;
			_pen = pen;
		}

		public System.Drawing.Font Font
		{
			get { return _font; }
			set { _font = value; }
		}

		public LocalFont LocalFont
		{
			get { return _localFont; }
			set { _localFont = value; }
		}

		public Brush Brush
		{
			get { return _brush; }
			set { _brush = value; }
		}

		public Pen Pen
		{
			get { return _pen; }
			set { _pen = value; }
		}

		public FontVariant FontVariant
		{
			get { return _fontVariant; }
			set { _fontVariant = value; }
		}

		public float CharSpacing
		{
			get { return _charSpacing; }
			set { _charSpacing = value; }
		}

		public float WordSpacing
		{
			get { return _wordSpacing; }
			set { _wordSpacing = value; }
		}

		public float TabSpacing
		{
			get { return _tabSpacing; }
			set { _tabSpacing = value; }
		}
	}
}
