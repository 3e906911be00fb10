using System.Drawing;

namespace Xceed.Pdf.Layout.Shape
{
	/// <summary>
	/// The ellipse bounded by X, Y, Width and Height, relative to the site origin.
	/// </summary>
	public class Ellipse : Element
	{
		private float _x;
		private float _y;
		private float _width;
		private float _height;

		public Ellipse() : this(0.0f, 0.0f, 0.0f, 0.0f)
		{
		}

		public Ellipse(float x, float y, float width, float height)
		{
			_x = x;
			_y = y;
			_width = width;
			_height = height;
		}

		public float X
		{
			get
			{
				return _x;
			}

			set
			{
				_x = value;
			}
		}

		public float Y
		{
			get
			{
				return _y;
			}

			set
			{
				_y = value;
			}
		}

		public float Width
		{
			get
			{
				return _width;
			}

			set
			{
				_width = value;
			}
		}

		public float Height
		{
			get
			{
				return _height;
			}

			set
			{
				_height = value;
			}
		}

		public override Location Location
		{
			get
			{
				return new Location(_x, _y, _width, _height, _rotationAngle, _rotationBase);
			}
		}

		/// <summary>
		/// Coordinates are offset by the site's view origin. When filled, the stroke flag chooses
		/// the pen; when only stroked, the outline is drawn; with neither set, nothing is drawn.
		/// </summary>
		public override void Draw(Graphics graphics)
		{
			PointF viewOrigin = _site.SiteToView(0, 0);

			float viewX = viewOrigin.X;
			float viewY = viewOrigin.Y;

			if (_fill)
			{
				if (_stroke)
				{
					graphics.Pen = _style.Pen;
				}
				else
				{
					graphics.Pen = new Pen(Color.Transparent);
				}

				graphics.Brush = _style.Brush;

				graphics.FillEllipse(_x + viewX, _y + viewY, _width, _height);
			}

			if ( (!_fill) && (_stroke) )
			{
				graphics.Pen = _style.Pen;

				graphics.DrawEllipse(_x + viewX, _y + viewY, _width, _height);
			}
		}
	}
}
