/*
 * Adapts the metafile player's ICallback calls to the PDF Graphics in the Graphics property, which
 * must be set before any method is called because each one dereferences it. Most members pass
 * their arguments straight through. The select methods replace a null pen or brush with a
 * transparent one, DrawImage drops a null image, and FillPath builds one filled shape from several
 * point arrays.
 */
using System.Drawing;
using Xceed.Pdf.Utils.WMF;

namespace Xceed.Pdf
{
	/// <summary>
	/// Plays a metafile's drawing calls onto a PDF Graphics: Graphics.DrawMetafile hands it to the
	/// metafile player. A null pen or brush (the metafile's null objects) draws nothing visible.
	/// </summary>
	public class WMFCallback : ICallback
	{
		private Graphics _graphics;

		public Graphics Graphics
		{
			get { return _graphics; }
			set { _graphics = value; }
		}

		public void SelectPen( System.Drawing.Pen pen )
		{
			// A null pen is replaced by a transparent pen rather than leaving the previous pen
			// selected, so later strokes leave no visible mark.
			_graphics.Pen = pen != null ? pen : new System.Drawing.Pen( Color.Transparent );
		}

		public void SelectBrush( System.Drawing.Brush brush )
		{
			// Likewise a null brush becomes a transparent solid brush, so later fills paint
			// nothing.
			_graphics.Brush = brush != null ? brush : new SolidBrush( Color.Transparent );
		}

		public void SelectFont( System.Drawing.Font font )
		{
			_graphics.Font = font;
		}

		public void SaveState()
		{
			_graphics.SaveState();
		}

		public void RestoreState()
		{
			_graphics.RestoreState();
		}

		public void AlternateFill( bool value )
		{
			_graphics.AlternateFill = value;
		}

		public void CharSpacing( float value )
		{
			_graphics.CharSpacing = value;
		}

		public float StringWidth( char[] text, int count )
		{
			return _graphics.StringWidth( text, count );
		}

		public void FontMetrics( out float height, out float ascent, out float descent )
		{
			// FontMetrics is read once and split into the three out values.
			FontMetrics metrics = _graphics.FontMetrics;
			height = metrics.Height;
			ascent = metrics.Ascent;
			descent = metrics.Descent;
		}

		public void RotateAxes( float x, float y, float angle )
		{
			_graphics.RotateAxes( x, y, angle );
		}

		public void StartUnderline()
		{
			_graphics.StartUnderline();
		}

		public void EndUnderline()
		{
			_graphics.EndUnderline();
		}

		public void DrawString( float x, float y, char[] text, int count )
		{
			_graphics.DrawString( x, y, text, count );
		}

		public void DrawArc( float x, float y, float w, float h, float startAngle, float endAngle )
		{
			_graphics.DrawArc( x, y, w, h, startAngle, endAngle );
		}

		public void DrawLine( float x1, float y1, float x2, float y2 )
		{
			_graphics.DrawLine( x1, y1, x2, y2 );
		}

		public void DrawLines( PointF[] points )
		{
			_graphics.DrawLines( points );
		}

		public void DrawImage( System.Drawing.Image image, float x, float y, float width, float height )
		{
			// A null image is skipped rather than passed on to Graphics.DrawImage.
			if( image != null )
				_graphics.DrawImage( image, x, y, width, height );
		}

		public void FillArc( float x, float y, float w, float h, float startAngle, float endAngle )
		{
			_graphics.FillArc( x, y, w, h, startAngle, endAngle );
		}

		public void FillChord( float x, float y, float w, float h, float startAngle, float endAngle )
		{
			_graphics.FillChord( x, y, w, h, startAngle, endAngle );
		}

		public void FillEllipse( float x, float y, float w, float h )
		{
			_graphics.FillEllipse( x, y, w, h );
		}

		/// <summary>
		/// Fills the polygons held in data (PointF arrays) as one path, offset by x and y.
		/// </summary>
		public void FillPath( float x, float y, Xceed.Pdf.Utils.Collections.Array data )
		{
			// Every polygon goes into the one shape between StartShape and EndShape, so they are
			// filled together as a single path rather than one by one.
			_graphics.StartShape( PaintMode.Fill );

			for( int i = 0; i < data.Size; i++ )
			{
				PointF[] points = ( PointF[] ) data[ i ];
				// Null or empty entries are skipped, so MoveTo is never called without a first
				// point.
				if( points == null || points.Length == 0 )
					continue;

				// Every point is shifted by x and y. For example, an offset of (10, 5) and a first
				// point of (2, 3) gives MoveTo(12, 8).
				_graphics.MoveTo( x + points[ 0 ].X, y + points[ 0 ].Y );
				for( int j = 1; j < points.Length; j++ )
					_graphics.LineTo( x + points[ j ].X, y + points[ j ].Y );
				// Each subpath is closed back to its first point before the next polygon starts
				// its own MoveTo.
				_graphics.ClosePath();
			}

			// EndShape runs even when every entry was skipped, so it always pairs with the
			// StartShape above.
			_graphics.EndShape();
		}

		public void FillPolygon( PointF[] points )
		{
			_graphics.FillPolygon( points );
		}

		public void FillRectangle( float x, float y, float w, float h )
		{
			_graphics.FillRectangle( x, y, w, h );
		}

		public void FillRoundRect( float x, float y, float w, float h, float ew, float eh )
		{
			_graphics.FillRoundRect( x, y, w, h, ew, eh );
		}
	}
}
