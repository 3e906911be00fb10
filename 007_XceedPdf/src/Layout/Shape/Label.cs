/*
 * A text element placed in site coordinates: Draw turns the site origin into view coordinates and
 * writes the text there with the style's brush and, when set, its font.
 */
using System.Drawing;

namespace Xceed.Pdf.Layout.Shape
{
	/// <summary>
	/// A line of text at X, Y, relative to the site origin, in the style's font and brush.
	/// </summary>
	public class Label : Element
	{
		private float _x;
		private float _y;
		private string _text;

		public Label() : this(0.0f, 0.0f, string.Empty)
		{
		}

		public Label(float x, float y, string text)
		{
			_x = x;
			_y = y;
			_text = text;
			_fill = true;
		}

		public float X
		{
			get { return _x; }
			set { _x = value; }
		}

		public float Y
		{
			get { return _y; }
			set { _y = value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public override Location Location
		{
			get
			{
				// The label reports zero width and height, because its text extent is never
				// measured.
				return new Location(_x, _y, 0, 0, _rotationAngle, _rotationBase);
			}
		}

		public override void Draw(Graphics graphics)
		{
			// Null or empty text draws nothing and leaves the graphics state unchanged.
			if (string.IsNullOrEmpty(_text))
				return;

			PointF viewOrigin = _site.SiteToView(0, 0);

			// With no style font, the graphics keeps whatever font it last had.
			if (_style.Font != null)
				graphics.Font = _style.Font;

			graphics.Brush = _style.Brush;
			graphics.DrawString(_x + viewOrigin.X, _y + viewOrigin.Y, _text);
		}
	}
}
