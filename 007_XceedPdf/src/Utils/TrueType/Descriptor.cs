/*
 * Holds font metrics and flags as plain settable properties. They start from fixed defaults, so a
 * descriptor has usable values before any of them is set from font data.
 */
using System.Drawing;
namespace Xceed.Pdf.Utils.TrueType
{
	public class Descriptor
	{
		private string _fontName;
		private int _fontAscent;
		private int _fontDescent;
		private int _fontCapHeight;
		private ulong _fontFlags;
		/// <summary>
		/// Stored as x, y, width and height rather than as two corners.
		/// </summary>
		private RectangleF _fontBBox;
		private float _fontItalicAngle;
		private int _fontStemVertical;
		private int _fontStemHorizontal;
		public string FontName
		{
			get
			{
				return this._fontName;
			}
			set
			{
				this._fontName = value;
			}
		}
		public int FontAscent
		{
			get
			{
				return this._fontAscent;
			}
			set
			{
				this._fontAscent = value;
			}
		}
		public int FontDescent
		{
			get
			{
				return this._fontDescent;
			}
			set
			{
				this._fontDescent = value;
			}
		}
		public int FontCapHeight
		{
			get
			{
				return this._fontCapHeight;
			}
			set
			{
				this._fontCapHeight = value;
			}
		}
		public ulong FontFlags
		{
			get
			{
				return this._fontFlags;
			}
			set
			{
				this._fontFlags = value;
			}
		}
		public RectangleF FontBBox
		{
			get
			{
				return this._fontBBox;
			}
			set
			{
				this._fontBBox = value;
			}
		}
		public float FontItalicAngle
		{
			get
			{
				return this._fontItalicAngle;
			}
			set
			{
				this._fontItalicAngle = value;
			}
		}
		public int FontStemVertical
		{
			get
			{
				return this._fontStemVertical;
			}
			set
			{
				this._fontStemVertical = value;
			}
		}
		public int FontStemHorizontal
		{
			get
			{
				return this._fontStemHorizontal;
			}
			set
			{
				this._fontStemHorizontal = value;
			}
		}
		/// <summary>
		/// With these defaults the box spans x from -50 to 1000 and y from -200 to 1000, and the
		/// descent is negative because it lies below the baseline. FontFlags 40 is Defs.Nonsymbolic
		/// plus Defs.Script, while FontName stays null and the stem widths stay 0 until set.
		/// </summary>
		public Descriptor()
		{
			this._fontName = null;
			this._fontAscent = 800;
			this._fontDescent = -200;
			this._fontCapHeight = 700;
			this._fontFlags = 40uL;
			this._fontBBox = new RectangleF(-50f, -200f, 1050f, 1200f);
			this._fontItalicAngle = 0f;
			this._fontStemVertical = 0;
			this._fontStemHorizontal = 0;
		}
	}
}
