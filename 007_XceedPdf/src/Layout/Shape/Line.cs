/*
 * Holds a segment's two end points and draws it with the style's pen, shifted by the site's view
 * origin; the fill flag plays no part.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Layout.Shape
{
	/// <summary>
	/// A straight line from X1, Y1 to X2, Y2, relative to the site origin; drawn when stroked.
	/// </summary>
	public class Line : Element
	{
		private float _x1;
		private float _y1;
		private float _x2;
		private float _y2;

		public Line() : this(0.0f, 0.0f, 0.0f, 0.0f)
		{
		}

		public Line(float x1, float y1, float x2, float y2)
		{
			_x1 = x1;
			_y1 = y1;
			_x2 = x2;
			_y2 = y2;
			// Stroke starts on, since Draw paints nothing without it.
			_stroke = true;
		}

		public float X1
		{
			get { return _x1; }
			set { _x1 = value; }
		}

		public float Y1
		{
			get { return _y1; }
			set { _y1 = value; }
		}

		public float X2
		{
			get { return _x2; }
			set { _x2 = value; }
		}

		public float Y2
		{
			get { return _y2; }
			set { _y2 = value; }
		}

		public override Location Location
		{
			get
			{
				// A normalised bounding box whatever the direction: 10, 20 to 4, 5 gives left 4,
				// top 5, width 6, height 15.
				return new Location(Math.Min(_x1, _x2), Math.Min(_y1, _y2), Math.Abs(_x2 - _x1), Math.Abs(_y2 - _y1), _rotationAngle, _rotationBase);
			}
		}

		public override void Draw(Graphics graphics)
		{
			if (!_stroke)
				return;

			PointF viewOrigin = _site.SiteToView(0, 0);

			graphics.Pen = _style.Pen;
			graphics.DrawLine(_x1 + viewOrigin.X, _y1 + viewOrigin.Y, _x2 + viewOrigin.X, _y2 + viewOrigin.Y);
		}
	}
}
