/*
 * Holds a font name, size and System.Drawing.Color as a plain mutable record, defaulting to a null
 * name, size 0 and Color.Transparent; it does no checking or lookups.
 */
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
	/// <summary>
	/// Summary description for FontState.
	/// </summary>
	public class FontState {
		private string _name;
		private float  _size;
		private Color  _color;

		public FontState() : this(null, 0, Color.Transparent) {}
		public FontState(string name, float size, Color color)
		{
			this._name  = name;
			this._size  = size;
			this._color = color;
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
		public Color Color {
			get { return(this._color); }
			set { this._color = value; }
		}
	}
}
