/*
 * Draws a connection arrow as a WinForms control: a dotted shaft across the middle, a filled
 * triangular head at the edge named by Direction, and, if IndicatorEnabled, a small status
 * indicator beside the shaft's midpoint. Each setter that changes the look calls Refresh, so
 * OnPaint recomputes all geometry from the current Width, Height, Padding, ArrowWidth and
 * Direction, and nothing is cached between paints. OnPaint builds the shaft and indicator points
 * itself, gets the arrowhead from UpdateVerticePosition, renders into an off-screen bitmap, and
 * copies that bitmap to the screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.ComponentModel;

namespace Syvoto.UniLock.Common.UnilockControls.AppBlocks
{
    [DesignerCategory("Component")]
    [DesignTimeVisible(true)]
    public class ApplicationSetupConnectionControlItem : Control, IStatusItem
    {
        private ConnectionDirection m_direction;
        private Brush m_polyBrush;
        private Pen m_linePen;
        private int m_nArrowWidth;
        private int m_nPadding;
        /// <summary>
        /// Not added as a child control here; it holds the status and is rendered into the paint
        /// bitmap through DrawToBitmap.
        /// </summary>
        private StatusIndicator m_ctrlStatusIndicator;
        public ULNodeStatus Status
        {
            get
            {
                return m_ctrlStatusIndicator.NodeStatus;
            }
            set
            {
                // The status lives only in the indicator, and the repaint makes the new value
                // visible at once.
                m_ctrlStatusIndicator.NodeStatus = value;
                this.Refresh();
            }
        }

        [DefaultValue(true)]
        public bool AutomaticLocation { get; set; }

        [DefaultValue(true)]
        public bool IndicatorEnabled { get; set; }

        public Dictionary<ConnectionDirection, Point[]> Vertices { get; private set; }
        public ApplicationSetupConnectionControlItem()
        {

            this.AutomaticLocation = true;
            this.IndicatorEnabled = true;
            m_polyBrush = new SolidBrush(SystemColors.ControlDarkDark);
            m_linePen = new Pen(SystemBrushes.ControlDarkDark, 2f);
            m_linePen.DashCap = DashCap.Flat;
            m_linePen.DashStyle = DashStyle.Dot;
            m_nPadding = 10;
            m_direction = ConnectionDirection.East;
            m_nArrowWidth = 16;
            m_ctrlStatusIndicator = StatusIndicator.CreateForView(IndicatorType.NodeStatus);
            m_ctrlStatusIndicator.NodeStatus = ULNodeStatus.Unset;
            m_ctrlStatusIndicator.Size = new Size(8, 8);
            // OnPaint does all drawing, double-buffered, and ResizeRedraw repaints on every
            // resize, which matters because all geometry comes from the current size.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [Description("The direction in wich the arrow points")]
        [DefaultValue(ConnectionDirection.East)]
        public ConnectionDirection Direction
        {
            get
            {
                return m_direction;
            }
            set
            {
                if (m_direction != value)
                {
                    m_direction = value;
                    Refresh();
                }
            }
        }

        [DefaultValue(16)]
        [Description("Width of the arrow head")]
        public int ArrowWidth
        {
            get
            {
                return m_nArrowWidth;
            }
            set
            {
                // The minimum check runs only for a changed value, so assigning the current width
                // never throws; 4 throws, while 5 is accepted.
                if (m_nArrowWidth != value)
                {
                    if (value < 5)
                    {
                        throw new ArgumentException("ArrowWidth can minimum be 5 pixels wide.", "ArrowWidth");
                    }
                    m_nArrowWidth = value;
                    Refresh();
                }
            }
        }

        [DefaultValue(10)]
        [Description("The padding around the control")]
        public int Padding
        {
            get { return m_nPadding; }
            set
            {
                if (value != m_nPadding)
                {
                    m_nPadding = value;
                    Refresh();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            List<Point> points = new List<Point>();
            int nOffset = 0;
            // Example for East with a 200x40 control, Padding 10 and the 8x8 indicator: nOffset is
            // 20, the shaft runs (10,20)-(190,20), and the indicator starts at (96,30), just below
            // the shaft midpoint.
            if (Direction == ConnectionDirection.North || Direction == ConnectionDirection.South)
            {
                nOffset = Width / 2;
                points.Add(new Point(nOffset, Padding));
                points.Add(new Point(nOffset, Height - Padding));
                points.Add(new Point(nOffset + Padding, (Height / 2) - (m_ctrlStatusIndicator.Height / 2)));
            
            }
            else
            {
                nOffset = Height / 2;
                points.Add(new Point(Padding, nOffset));
                points.Add(new Point(Width - Padding, nOffset));
                points.Add(new Point((Width / 2) - (m_ctrlStatusIndicator.Width / 2), nOffset+Padding));
            }

            // The indicator is placed at the third point built above.
            Rectangle rectIndicator = new Rectangle(points[2], Size);

           Point[] rgPoints = UpdateVerticePosition(nOffset);

           // The indicator can only render itself into a bitmap, so everything is drawn off-screen
           // first and then copied to the screen in one unscaled blit.
           using (Bitmap bmp = new Bitmap(Width, Height))
           {
               using (Graphics graphics = Graphics.FromImage(bmp))
               {
                   graphics.DrawLine(m_linePen, points[0], points[1]);
                   graphics.FillPolygon(m_polyBrush, rgPoints);
               }

               if (IndicatorEnabled)
               {
                   m_ctrlStatusIndicator.DrawToBitmap(bmp, rectIndicator);
               }

               e.Graphics.DrawImageUnscaled(bmp, Point.Empty);
           }
            points.Clear();

        }

        /// <summary>
        /// Builds the arrowhead triangle with its tip on the control edge in Direction and its base
        /// half the arrow width back, centred on Offset. For East with Width 200, Offset 20 and
        /// ArrowWidth 16, the tip is (200,20) and the base is (192,12),(192,28). Integer halving
        /// means a width of 17 gives a half of 8, so North's base spans Offset-8 to Offset+9. A
        /// Direction other than these four leaves all three points at Point.Empty.
        /// </summary>
        private Point[] UpdateVerticePosition(int Offset)
        {
            Point[] rgPoints = new Point[3] { Point.Empty, Point.Empty, Point.Empty };
            int nHalfArrowWidth = ArrowWidth / 2;
            if (Direction == ConnectionDirection.North)
            {
                rgPoints[0].X = Offset;
                rgPoints[0].Y = 0;
                rgPoints[1].X = rgPoints[0].X - nHalfArrowWidth;
                rgPoints[1].Y = rgPoints[0].Y + nHalfArrowWidth;
                rgPoints[2].X = rgPoints[1].X + ArrowWidth;
                rgPoints[2].Y = rgPoints[1].Y;

            }
            else if (Direction == ConnectionDirection.South)
            {
                rgPoints[0].X = Offset;
                rgPoints[0].Y = Height;
                rgPoints[1].X = Offset + nHalfArrowWidth;
                rgPoints[1].Y = Height - nHalfArrowWidth;
                rgPoints[2].X = Offset - nHalfArrowWidth;
                rgPoints[2].Y = Height - nHalfArrowWidth;

            }
            else if (Direction == ConnectionDirection.East)
            {
                rgPoints[0].X = Width;
                rgPoints[0].Y = Offset;
                rgPoints[1].X = Width - nHalfArrowWidth;
                rgPoints[1].Y = Offset - nHalfArrowWidth;
                rgPoints[2].X = Width - nHalfArrowWidth;
                rgPoints[2].Y = Offset + nHalfArrowWidth;

            }
            else if (Direction == ConnectionDirection.West)
            {
                rgPoints[0].X = 0;
                rgPoints[0].Y = Offset;
                rgPoints[1].X = rgPoints[0].X + nHalfArrowWidth;
                rgPoints[1].Y = (Offset) - nHalfArrowWidth;
                rgPoints[2].X = rgPoints[0].X + nHalfArrowWidth;
                rgPoints[2].Y = (Offset) + nHalfArrowWidth;
            }

            return rgPoints;
        }
    }
}
