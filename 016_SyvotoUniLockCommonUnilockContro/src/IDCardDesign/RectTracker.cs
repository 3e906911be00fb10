/*
 * Draws the eight resize handles and a move grip around an ID card element, and reports which of
 * them lies under a point, returning a RectBorder and a matching cursor. Both public methods first
 * rebuild the shared static handle rectangles from the element's position and size through
 * InitSelectionTracker, then read them, so the fields hold the geometry of the element passed to
 * the latest call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.UnilockControls.IDCardDesign
{
    /// <summary>
    /// Helper class for Drawing/ Editing graphic Rectangle on IDCard form
    /// </summary>
    public static class RectTracker
    {
        /// <summary>
        /// Created once and reused by every draw call, white for handle faces and the grip's inner
        /// box, gray for the grip.
        /// </summary>
        private static readonly SolidBrush m_SolidBrushWhite = new SolidBrush(Color.White);
        private static readonly SolidBrush m_SolidBrushGray = new SolidBrush(Color.Gray);
        /// <summary>
        /// Each handle is a 5x5 rectangle, rewritten on every InitSelectionTracker call.
        /// </summary>
        private static Rectangle m_TopLeft;
        private static Rectangle m_TopCenter;
        private static Rectangle m_TopRight;
        private static Rectangle m_CenterLeft;
        private static Rectangle m_CenterRight;
        private static Rectangle m_BottomLeft;
        private static Rectangle m_BottomCenter;
        private static Rectangle m_BottomRight;
        /// <summary>
        /// Hit-test area of the grip, a 10x10 square that sits just above the element's top edge.
        /// </summary>
        private static Rectangle m_MoveObjectArea;
        private static Rectangle m_MoveObjectBox;
        private static Point[] m_MoveObject;

        /// <summary>
        /// Method to Create / Re-Create the selection block
        /// </summary>
        /// <param name="Rect"></param>
        private static void InitSelectionTracker(Rectangle Rect)
        {
            // Example: for Rect (100,50) 40x20 the corners land at (97,47), (138,47), (97,68) and
            // (138,68), and TopCenter lands at (118,47), so each handle sits roughly centred on
            // its edge point.
            Size iSize = new Size(5, 5);

            m_TopLeft = new Rectangle(new Point(Rect.X - 3, Rect.Y - 3), iSize);
            m_TopCenter = new Rectangle(new Point(Rect.X + Rect.Width / 2 - 2, Rect.Y - 3), iSize);
            m_TopRight = new Rectangle(new Point(Rect.X + Rect.Width - 2, Rect.Y - 3), iSize);
            // X - 5 + 2 equals X - 3, the same column as the other left handles.
            m_CenterLeft = new Rectangle(new Point(Rect.X - 5 + 2, Rect.Y + Rect.Height / 2 - 2), iSize);
            m_CenterRight = new Rectangle(new Point(Rect.X + Rect.Width - 2, Rect.Y + Rect.Height / 2 - 2), iSize);
            m_BottomLeft = new Rectangle(new Point(Rect.X - 3, Rect.Y + Rect.Height - 2), iSize);
            m_BottomCenter = new Rectangle(new Point(Rect.X + Rect.Width / 2 - 2, Rect.Y + Rect.Height - 2), iSize);
            m_BottomRight = new Rectangle(new Point(Rect.X + Rect.Width - 2, Rect.Y + Rect.Height - 2), iSize);

            // One tenth of the gap from TopLeft to TopCenter, by integer division. In the example,
            // (118 - 97) / 10 = 2; for widths under about 20 it is 0.
            int iLength = (m_TopCenter.X - m_TopLeft.X) / 10;

            // In the example the area is (107,40,10,10), which covers rows 40 to 49, so it ends at
            // the top edge.
            m_MoveObjectArea = new Rectangle(Rect.X + iLength + 5, Rect.Y - 10, 10, 10);
            // In the example this is (110,43,5,5), inside the diamond.
            m_MoveObjectBox = new Rectangle(Rect.X + iLength + 5 + 2 + 1, Rect.Y - 5 - 2, 5, 5);
            // Diamond points are left, top, right and bottom; in the example these are (107,45),
            // (112,40), (117,45) and (112,50).
            m_MoveObject = new Point[] {
				new Point(Rect.X + iLength + 5, Rect.Y - 5),
				new Point(Rect.X + iLength + 5+5, Rect.Y - 5-5),
				new Point(Rect.X + iLength + 5+5+5, Rect.Y - 5),
				new Point(Rect.X + iLength + 5+5, Rect.Y)
			};
        }

        /// <summary>
        /// Method to draw selection block around the selected object
        /// </summary> 
        /// <param name="G"> The drawing.Graphics object</param> 
        /// <param name="IDCardElement"> The dbIDCardElement object</param> 
        public static void DrawSelectionTrackers(Graphics G, dbIDCardElement IDCardElement)
        {
            Pen iDashedLinePen = new Pen(Color.Black);
            iDashedLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            Pen iSolidLinePen = new Pen(Color.Black);

            // The element is dereferenced here without a null check, so callers must pass a
            // selected element.
            InitSelectionTracker(new Rectangle(IDCardElement.ObjXPos, IDCardElement.ObjYPos, IDCardElement.ObjWidth, IDCardElement.ObjHeight));

            // Each handle is filled before it is outlined, so the black border stays visible over
            // the white face.
            G.FillRectangle(m_SolidBrushWhite, m_TopLeft);
            G.DrawRectangle(iSolidLinePen, m_TopLeft);
            G.FillRectangle(m_SolidBrushWhite, m_TopCenter);
            G.DrawRectangle(iSolidLinePen, m_TopCenter);
            G.FillRectangle(m_SolidBrushWhite, m_TopRight);
            G.DrawRectangle(iSolidLinePen, m_TopRight);
            G.FillRectangle(m_SolidBrushWhite, m_CenterLeft);
            G.DrawRectangle(iSolidLinePen, m_CenterLeft);
            G.FillRectangle(m_SolidBrushWhite, m_CenterRight);
            G.DrawRectangle(iSolidLinePen, m_CenterRight);
            G.FillRectangle(m_SolidBrushWhite, m_BottomLeft);
            G.DrawRectangle(iSolidLinePen, m_BottomLeft);
            G.FillRectangle(m_SolidBrushWhite, m_BottomCenter);
            G.DrawRectangle(iSolidLinePen, m_BottomCenter);
            G.FillRectangle(m_SolidBrushWhite, m_BottomRight);
            G.DrawRectangle(iSolidLinePen, m_BottomRight);

            // The white box is filled last, so it shows over the gray diamond.
            G.FillPolygon(m_SolidBrushGray, m_MoveObject);
            G.DrawPolygon(iSolidLinePen, m_MoveObject);
            G.FillRectangle(m_SolidBrushWhite, m_MoveObjectBox);
            // Pens wrap GDI handles and are released once drawing ends.
            iDashedLinePen.Dispose();
            iSolidLinePen.Dispose();
        }

        /// <summary>
        /// Method to get the Current position of Cursor { Acts like a Object-Identity Marker }
        /// </summary>
        /// <param name="IDCardElement"> The dbIDCardElement object</param> 
        /// <param name="Pt">System.Drawing.Point</param> 
        /// <param name="rectBorder">Receives the part of the selection block under the point</param> 
        /// <returns>Cursor</returns>
        public static Cursor TrackerCursor(dbIDCardElement IDCardElement, Point Pt, ref RectBorder rectBorder)
        {
            // With no element the shared rectangles are left unchanged and nothing is hit-tested.
            if (IDCardElement == null)
            {
                rectBorder = RectBorder.None;
                return Cursors.Default;
            }
            //Recalculte the Grey Spot part of Cursor 
            InitSelectionTracker(new Rectangle(IDCardElement.ObjXPos, IDCardElement.ObjYPos, IDCardElement.ObjWidth, IDCardElement.ObjHeight));

            //Get the Location of Cursor on Object
            if (m_MoveObjectArea.Contains(Pt))
            {
                // The grip is tested first, so it wins where it overlaps a handle. For width 10,
                // iLength is 0 and the grip starts at X+5, while TopCenter spans X+3 to X+7, so
                // their shared columns report Center.
                rectBorder = RectBorder.Center;
                return Cursors.SizeAll;
            }
            else if (m_TopLeft.Contains(Pt))
            {
                // Checks run in a fixed order, and Contains excludes the right and bottom edges.
                // On tiny rectangles a corner handle overlaps the middle one next to it, and the
                // earlier check takes the point.
                rectBorder = RectBorder.TopLeft;
                return Cursors.SizeNWSE;
            }
            else if (m_TopCenter.Contains(Pt))
            {
                rectBorder = RectBorder.TopCenter;
                return Cursors.SizeNS;
            }
            else if (m_TopRight.Contains(Pt))
            {
                rectBorder = RectBorder.TopRight;
                return Cursors.SizeNESW;
            }
            else if (m_CenterLeft.Contains(Pt))
            {
                rectBorder = RectBorder.CenterLeft;
                // Both side handles resize horizontally, so they share SizeWE.
                return Cursors.SizeWE;
            }
            else if (m_CenterRight.Contains(Pt))
            {
                rectBorder = RectBorder.CenterRight;
                return Cursors.SizeWE;
            }
            else if (m_BottomLeft.Contains(Pt))
            {
                rectBorder = RectBorder.BottomLeft;
                // Opposite corners share a diagonal cursor: top-right and bottom-left use
                // SizeNESW.
                return Cursors.SizeNESW;
            }
            else if (m_BottomCenter.Contains(Pt))
            {
                rectBorder = RectBorder.BottomCenter;
                return Cursors.SizeNS;
            }
            else if (m_BottomRight.Contains(Pt))
            {
                rectBorder = RectBorder.BottomRight;
                return Cursors.SizeNWSE;
            }
            else
            {
                // A point inside the element's body but off every handle also lands here; only the
                // grip yields Center.
                rectBorder = RectBorder.None;
                return Cursors.Default;
            }
        }
    }
}
