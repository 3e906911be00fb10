/*
 * Bundles a font name, point size and FontStyle with a System.Drawing.Font; the default has a null
 * name, size 0, Regular style and no Font.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
	using Font = System.Drawing.Font;
	/// <summary>
	/// Summary description for FontLink.
	/// </summary>
	public class FontLink {
		private string _name;
		private float  _size;
		private FontStyle _style;
		private Font   _font;

		public FontLink() : this(null, 0, FontStyle.Regular, null) {}
		public FontLink(string name, float size, FontStyle style, Font font)
		{
			this._name = name;
			this._size = size;
			this._style = style;
			this._font = font;
		}

		//-----
		public string Name {
			get { return(this._name); }
			set { this._name = value; }
		}
		//-----
		public float Size {
			get { return(this._size); }
			set { this._size = value; }
		}
		//-----
		public FontStyle Style {
			get { return(this._style); }
			set { this._style = value; }
		}
		//-----
		public Font Font {
			get { return(this._font); }
			set { this._font = value; }
		}

		//-----
		public bool Equals(string name, float size, FontStyle style)
		{
			// Size is compared with exact float equality, and style is checked before the name. A
			// null stored name throws NullReferenceException, but only once size and style match.
			if ((this._size == size) && (this._style == style) && (this._name.Equals(name)))
				return(true);
			return(false);
		}
	}
}
