/*
 * Defines the drawing target for WMF rendering. It selects a pen, brush or font and saves or
 * restores state. It also covers character spacing, text measurement, rotation, underlining and
 * strings, plus line, arc, image and filled-shape primitives, all in float coordinates.
 */
using System.Drawing;
using Xceed.Pdf.Utils.Collections;

namespace Xceed.Pdf.Utils.WMF
{
	// **************************************************************************
	// ** Interface ICallback
	// **************************************************************************

	public interface ICallback
	{
		// METHODS
		void SelectPen( System.Drawing.Pen pen );
		void SelectBrush( System.Drawing.Brush brush );
		void SelectFont( System.Drawing.Font font );

		/// <summary>
		/// RestoreState is the counterpart of SaveState.
		/// </summary>
		void SaveState();
		void RestoreState();

		void AlternateFill( bool value );
		void CharSpacing( float value );
		/// <summary>
		/// Only StringWidth and FontMetrics hand values back, as a return value and three out
		/// parameters; every other member returns void.
		/// </summary>
		float StringWidth( char[] text, int count );
		void FontMetrics( out float height, out float ascent, out float descent );

		void RotateAxes( float x, float y, float angle );
		void StartUnderline();
		void EndUnderline();
		void DrawString( float x, float y, char[] text, int count );

		void DrawArc( float x, float y, float w, float h, float startAngle, float endAngle );
		void DrawLine( float x1, float y1, float x2, float y2 );
		void DrawLines( PointF[] points );

		void DrawImage( System.Drawing.Image image, float x, float y, float width, float height );

		void FillArc( float x, float y, float w, float h, float startAngle, float endAngle );
		void FillChord( float x, float y, float w, float h, float startAngle, float endAngle );
		void FillEllipse( float x, float y, float w, float h );
		/// <summary>
		/// FillPath takes an origin plus path data in the library's own Array collection rather
		/// than a point list.
		/// </summary>
		void FillPath( float x, float y, Xceed.Pdf.Utils.Collections.Array data );
		void FillPolygon( PointF[] points );
		void FillRectangle( float x, float y, float w, float h );
		void FillRoundRect( float x, float y, float w, float h, float ew, float eh );
	}
}
