/*
 * Shows a small round status light whose colour follows the state of an I/O port or a node. Type
 * chooses which of the Status or NodeStatus values is read, and Waiting overrides both. Every
 * state and colour property except Type calls Invalidate, so OnPaint redraws the control. OnPaint
 * fills the control's ellipse with either a solid brush from AddSolidBrushColor or a radial brush
 * from AddBrushColor, then draws a one-pixel outline. CreateForView returns a preset 6×6 instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Drawing.Drawing2D;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public class StatusIndicator : Control
    {
        /// <summary>
        /// Each state has a main colour and a gradient partner; the partner is only used when
        /// DrawGradientColors is true.
        /// </summary>
        private Color m_clWaiting, m_clWaitingGradient;
        private Color m_clOnline, m_clOnlineGradient;
        private Color m_clOffline, m_clOfflineGradient;
        private Color m_clUnknown, m_clUnknownGradient;
        private IOPortStatus m_status;
        private ULNodeStatus m_nodeStatus;
        private bool m_bDrawGradient;
        private bool m_bWaiting;
        private IContainer components;

        public StatusIndicator()
        {
            InitializeComponent();
            // Waiting is still false here, so this assignment only stores the value and
            // invalidates.
            Status = IOPortStatus.Offline;
            m_bDrawGradient = false;
            m_clWaiting = Color.Yellow;
            m_clWaitingGradient = Color.White;
            m_clOnline = Color.Green;
            m_clOnlineGradient = Color.LimeGreen;
            m_clOffline = Color.Red;
            m_clOfflineGradient = Color.Red;
            m_clUnknown = SystemColors.Control;
            m_clUnknownGradient = SystemColors.ControlLightLight;
            // Type has no setter logic, so it is set here before the first paint.
            Type = IndicatorType.IOStatus;
            Status = IOPortStatus.Offline;
            NodeStatus = ULNodeStatus.Disconnected;
        }

        [DefaultValue(false)]
        [Category("Appearance")]
        public bool DrawGradientColors
        {
            get { return m_bDrawGradient; }
            set
            {
                m_bDrawGradient = value;
                Invalidate();
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        public IOPortStatus Status
        {
            get { return m_status; }
            set
            {
                // Assigning any status clears Waiting, so a caller that wants the waiting colour
                // must set Waiting after Status, not before.
                m_status = value;
                if (Waiting)
                {
                    Waiting = false;
                }
                Invalidate();
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        public ULNodeStatus NodeStatus
        {
            get { return m_nodeStatus; }
            set
            {
                m_nodeStatus = value;
                Invalidate();
            }
        }

        [Bindable(true)]
        public bool Waiting
        {
            get { return m_bWaiting; }
            set
            {
                m_bWaiting = value;
                Invalidate();
            }
        }

        #region Status Colors
        [Category("Status Colors")]
        public Color ColorOffline
        {
            get { return m_clOffline; }
            set
            {
                m_clOffline = value;
                Invalidate();
            }
        }

        [Category("Status Colors")]
        public Color ColorOfflineGradient
        {
            get { return m_clOfflineGradient; }
            set
            {
                m_clOfflineGradient = value;
                Invalidate();
            }
        }

        [Category("Status Colors")]
        public Color ColorOnline
        {
            get { return m_clOnline; }
            set
            {
                m_clOnline = value;
                Invalidate();
            }
        }

        [Category("Status Colors")]
        public Color ColorOnlineGradient
        {
            get { return m_clOnlineGradient; }
            set
            {
                m_clOnlineGradient = value;
                Invalidate();
            }
        }

        [Category("Status Colors")]
        public Color ColorWaiting
        {
            get { return m_clWaiting; }
            set
            {
                m_clWaiting = value;
                Invalidate();
            }
        }

        [Category("Status Colors")]
        public Color ColorWaitingGradient
        {
            get { return m_clWaitingGradient; }
            set
            {
                m_clWaitingGradient = value;
                Invalidate();
            }
        }

        [Category("Status Colors")]
        public Color ColorUnknown
        {
            get { return m_clUnknown; }
            set
            {
                m_clUnknown = value;
                Invalidate();
            }
        }

        [Category("Status Colors")]
        public Color ColorUnknownGradient
        {
            get { return m_clUnknownGradient; }
            set
            {
                m_clUnknownGradient = value;
                Invalidate();
            }
        }
        #endregion

        [Bindable(true)]
        public IndicatorType Type { get; set; }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            // One pixel is removed from each dimension so the outline drawn at the right and
            // bottom edges stays inside the client area; a 6×6 control yields the ellipse
            // (0,0,5,5).
            Rectangle rcControl = new Rectangle(0, 0, Size.Width - 1, Size.Height - 1);
            Brush brushToUse = null;
            try
            {
                if (DrawGradientColors)
                {
                    using (GraphicsPath gp = new GraphicsPath())
                    {
                        gp.AddEllipse(rcControl);
                        // The path brush colours the ellipse's centre with CenterColor and blends
                        // outward to SurroundColors at the edge.
                        brushToUse = new PathGradientBrush(gp) { WrapMode = WrapMode.Tile };
                        PathGradientBrush br = (PathGradientBrush)brushToUse;
                        // AddBrushColor can throw for an IOPortStatus it does not handle; the
                        // finally block still disposes the brush before the exception leaves
                        // OnPaint.
                        AddBrushColor(ref br);
                        g.FillEllipse(brushToUse, rcControl);
                    }
                }
                else
                {
                    AddSolidBrushColor(out brushToUse);
                    g.FillEllipse(brushToUse, rcControl);
                }
            }
            finally
            {
                // brushToUse stays null only if brush creation failed, so this check prevents a
                // NullReferenceException from hiding that error.
                if (brushToUse != null)
                {
                    brushToUse.Dispose();
                }
            }
            // The outline is drawn after the fill so it stays on top; a disabled control gets the
            // system grey text colour instead of black.
            using (Pen pen = new Pen(Enabled ? Color.Black : SystemColors.GrayText, 1.0f))
            {
                g.DrawEllipse(pen, rcControl);
            }
        }

        protected void AddSolidBrushColor(out Brush brush)
        {
            // Starts as Color.Empty, so a status value that matches none of the cases below leaves
            // the fill transparent.
            var brushToUse = new SolidBrush(Color.Empty);
            if (Waiting)
            {
                brushToUse.Color = ColorWaiting;
            }
            else
            {
                // Any Type other than IOStatus falls through to the NodeStatus mapping.
                if (Type == IndicatorType.IOStatus)
                {
                    switch (Status)
                    {
                        case IOPortStatus.Offline:
                            brushToUse.Color = ColorOffline;
                            break;
                        case IOPortStatus.Online:
                            brushToUse.Color = ColorOnline;
                            break;
                        case IOPortStatus.Unknown:
                            brushToUse.Color = ColorUnknown;
                            break;
                        case IOPortStatus.Waiting:
                            brushToUse.Color = ColorWaiting;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (NodeStatus)
                    {
                        case ULNodeStatus.Unknown:
                            brushToUse.Color = ColorUnknown;
                            break;
                        case ULNodeStatus.Connected:
                            brushToUse.Color = ColorOnline;
                            break;
                        case ULNodeStatus.Disconnected:
                            brushToUse.Color = ColorOffline;
                            break;
                        case ULNodeStatus.Waiting:
                            brushToUse.Color = ColorWaiting;
                            break;
                    }
                }
            }
            // The caller owns the returned brush and disposes it after painting.
            brush = brushToUse;
        }

        protected void AddBrushColor(ref PathGradientBrush brush)
        {
            if (Waiting)
            {
                brush.CenterColor = ColorWaiting;
                // A single surround colour is applied to the whole edge of the path.
                brush.SurroundColors = new Color[] { ColorWaitingGradient };
                return;
            }
            if (Type == IndicatorType.IOStatus)
            {
                switch (Status)
                {
                    case IOPortStatus.Online:
                        brush.CenterColor = ColorOnline;
                        brush.SurroundColors = new Color[] { ColorOnlineGradient };
                        break;
                    case IOPortStatus.Offline:
                        brush.CenterColor = ColorOffline;
                        brush.SurroundColors = new Color[] { ColorOfflineGradient };
                        break;
                    case IOPortStatus.Unknown:
                        brush.CenterColor = ColorUnknown;
                        brush.SurroundColors = new Color[] { ColorUnknownGradient };
                        break;
                    case IOPortStatus.Waiting:
                        brush.CenterColor = ColorWaiting;
                        brush.SurroundColors = new Color[] { ColorWaitingGradient };
                        break;
                    default:
                        // Only the IOStatus branch throws; an unmatched NodeStatus below leaves
                        // the brush with the colours it was created with.
                        throw new NotSupportedException(string.Format("The Status {0} is not supported by the StatusIndicator",
                            Enum.GetName(typeof(IOPortStatus), Status)));
                }
            }
            else
            {
                switch (NodeStatus)
                {
                    case ULNodeStatus.Connected:
                        brush.CenterColor = ColorOnline;
                        brush.SurroundColors = new Color[] { ColorOnlineGradient };
                        break;
                    case ULNodeStatus.Disconnected:
                        brush.CenterColor = ColorOffline;
                        brush.SurroundColors = new Color[] { ColorOfflineGradient };
                        break;
                    case ULNodeStatus.Unknown:
                        brush.CenterColor = ColorUnknown;
                        brush.SurroundColors = new Color[] { ColorUnknownGradient };
                        break;
                    case ULNodeStatus.Waiting:
                        brush.CenterColor = ColorWaiting;
                        brush.SurroundColors = new Color[] { ColorWaitingGradient };
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Creates a status indicator designed for use on the View of the SyvotoStatusStrip.
        /// </summary>
        public static StatusIndicator CreateForView(IndicatorType type)
        {
            // Object initializer setters run after the constructor, so these values replace the
            // constructor defaults; the gradient partner colours and DrawGradientColors keep their
            // defaults, so the light paints solid.
            return new StatusIndicator
            {
                ColorOnline = Color.FromArgb(0, 192, 0),
                ColorOffline = Color.Red,
                ColorUnknown = SystemColors.Control,
                ColorWaiting = Color.Yellow,
                Type = type,
                Size = new Size(6, 6)
            };
        }

        protected override void Dispose(bool disposing)
        {
            // components is the container created in InitializeComponent; it is disposed only on
            // explicit disposal, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
