/*
 * Declares a layout container with a read-only Content collection and one Add method per element
 * type, each returning the element it adds: shapes, text, image, group, table, grid, list and HR.
 * It also declares Measure, Draw and DropLayout, which work over a System.Drawing Graphics, plus
 * conversions between site and view coordinates.
 */
using System.Drawing;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Layout.Shape;
using Xceed.Pdf.Layout.Text;
using Xceed.Pdf.Layout.Table;
using Xceed.Pdf.Layout.Grid;
using Xceed.Pdf.Layout.List;

namespace Xceed.Pdf.Layout
{
	// **************************************************************************
	// ** Interface ISite
	// **************************************************************************

	public interface ISite
	{
		// PROPERTIES
		// public Content
		ElementCollection Content
		{
			get;
		}

		// METHODS
		Label AddLabel();
		Line AddLine();
		Polyline AddPolyline();
		Xceed.Pdf.Layout.Shape.Rectangle AddRectangle();
		Arc AddArc();
		Pie AddPie();
		Chord AddChord();
		Ellipse AddEllipse();
		Path AddPath();
		Xceed.Pdf.Layout.Text.Text AddText();
		Image AddImage();
		Group AddGroup();
		Xceed.Pdf.Layout.Table.Table AddTable();
		Xceed.Pdf.Layout.Grid.Grid AddGrid();
		Xceed.Pdf.Layout.List.List AddList();
		HR AddHR();

		/// <summary>
		/// AddShape returns the Shape base type rather than a specific shape.
		/// </summary>
		Xceed.Pdf.Layout.Shape.Shape AddShape();
		void Draw( Graphics graphics );
		void Measure( Graphics graphics );
		void DropLayout();

		/// <summary>
		/// Conversions run in both directions, and each direction accepts either two floats or a
		/// PointF.
		/// </summary>
		PointF SiteToView( float x, float y );
		PointF SiteToView( PointF position );
		PointF ViewToSite( float x, float y );
		PointF ViewToSite( PointF position );
	}
}
