/*
 * Draws a chain of points offset into view space, either as a closed filled polygon or as an open
 * stroked line, and boxes those points for Location.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Layout.Shape
{
	/// <summary>
	/// Connected line segments through Points, relative to the site origin. Filled, it is drawn as
	/// the closed polygon; only stroked, as the open line.
	/// </summary>
	public class Polyline : Element
	{
		private PointF[] _points;

		public Polyline() : this(new PointF[0])
		{
		}

		public Polyline(PointF[] points)
		{
			_points = points;
		}

		public PointF[] Points
		{
			get { return _points; }
			set { _points = value; }
		}

		public override Location Location
		{
			get
			{
				// With no points the element's base Location is used.
				if (_points == null || _points.Length == 0)
					return base.Location;

				float left = _points[0].X, top = _points[0].Y, right = left, bottom = top;
				foreach (PointF point in _points)
				{
					left = Math.Min(left, point.X);
					top = Math.Min(top, point.Y);
					right = Math.Max(right, point.X);
					bottom = Math.Max(bottom, point.Y);
				}

				return new Location(left, top, right - left, bottom - top, _rotationAngle, _rotationBase);
			}
		}

		public override void Draw(Graphics graphics)
		{
			// Fewer than two points make no segment, so nothing is drawn.
			if (_points == null || _points.Length < 2)
				return;

			PointF viewOrigin = _site.SiteToView(0, 0);

			// The offsets go into a new array so the stored Points stay in site coordinates.
			PointF[] points = new PointF[_points.Length];
			for (int i = 0; i < points.Length; i++)
				points[i] = new PointF(_points[i].X + viewOrigin.X, _points[i].Y + viewOrigin.Y);

			if (_fill)
			{
				graphics.Pen = _stroke ? _style.Pen : new Pen(Color.Transparent);
				graphics.Brush = _style.Brush;
				graphics.FillPolygon(points);
			}

			// When filled, the polygon alone is painted and this outline branch is skipped.
			if ( (!_fill) && (_stroke) )
			{
				graphics.Pen = _style.Pen;
				graphics.DrawLines(points);
			}
		}
	}
}
