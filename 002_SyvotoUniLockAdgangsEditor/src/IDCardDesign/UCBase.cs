/*
 * A base user control for editing one ID-card element's active flag, position and size, all in
 * tenths of a millimetre. OrientationChanged sets the card bounds, and the numeric fields'
 * TextChanged handlers clamp position and size against those bounds before raising
 * CardObjectChanged. Update loads an element's values and can copy them into each control's Tag.
 * The m_Updating flag suppresses the CardObjectChanged event and clamping while it is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    public partial class UCBase : UserControl
    {
        /// <summary>
        /// Card sides in the same tenth-millimetre unit that the form's label names.
        /// </summary>
        private const int LONGEST_SIDE = 860;
        private const int SHORTEST_SIDE = 540;
        public const int OBJECT_DIST = 10;
        private const int SMALLEST_OBJECT_SIZE = 1;

        /// <summary>
        /// Both are zero until OrientationChanged runs, so clamping then pushes positions and sizes
        /// down to each field's Minimum.
        /// </summary>
        private int m_MaxWidth, m_MaxHeigth;
        protected bool m_Updating;

        public UCBase()
        {
            InitializeComponent();
            InitializeUcBase();
        }

        private void InitializeUcBase()
        {
            try
            {
                // The finally block clears the flag even if setup throws.
                m_Updating = true;

                cbActive.Location = new Point(OBJECT_DIST, 2);
                gbLocation.Location = new Point(0, cbActive.Location.Y + cbActive.Height + OBJECT_DIST);

                // Tag keeps the starting value of each control, the same way Update does when
                // IncludeTag is true.
                cbActive.Tag = cbActive.Checked = true;
                nudXPos.Tag = nudXPos.Value = 0;
                nudYPos.Tag = nudYPos.Value = 0;
                // A Minimum of 1 means width and height can never reach zero.
                nudWidth.Tag = nudWidth.Value = nudWidth.Minimum = 1;
                nudHeight.Tag = nudHeight.Value = nudHeight.Minimum = 1;

                cbActive.Click += UcCardObjectChanged;
                nudXPos.TextChanged += EnsureElementPosition;
                nudYPos.TextChanged += EnsureElementPosition;
                nudHeight.TextChanged += EnsureElementSize;
                nudWidth.TextChanged += EnsureElementSize;
            }
            finally
            {
                m_Updating = false;
            }
        }

        public void OrientationChanged(IDCardOrientationEnum OrientationState)
        {
            if (OrientationState == IDCardOrientationEnum.Horizontal)
            {
                // Any orientation value other than these two leaves the previous bounds unchanged.
                m_MaxWidth = LONGEST_SIDE;
                m_MaxHeigth = SHORTEST_SIDE;
            }
            else if (OrientationState == IDCardOrientationEnum.Vertical)
            {
                m_MaxWidth = SHORTEST_SIDE;
                m_MaxHeigth = LONGEST_SIDE;
            }
        }

        private void EnsureElementPosition(Object Sender, EventArgs E)
        {
            if (m_Updating)
            {
                return;
            }

            // The room left for the position is the card side minus the element size. For example,
            // a horizontal card with width 100 caps X at 760, so an X of 800 becomes 760.
            int widthSum = m_MaxWidth - (int)nudWidth.Value;
            int heightSum = m_MaxHeigth - (int)nudHeight.Value;

            nudXPos.Value = Math.Max(nudXPos.Minimum, Math.Min(widthSum, (int)nudXPos.Value));
            nudYPos.Value = Math.Max(nudYPos.Minimum, Math.Min(heightSum, (int)nudYPos.Value));

            UcCardObjectChanged(Sender, E);
        }

        private void EnsureElementSize(Object Sender, EventArgs E)
        {
            if (m_Updating)
            {
                return;
            }

            // This mirrors EnsureElementPosition. For example, with X at 700 on a horizontal card,
            // the width is capped at 160.
            int widthSum = m_MaxWidth - (int)nudXPos.Value;
            int heightSum = m_MaxHeigth - (int)nudYPos.Value;

            nudWidth.Value = Math.Max(nudWidth.Minimum, Math.Min(widthSum, nudWidth.Value));
            nudHeight.Value = Math.Max(nudHeight.Minimum, Math.Min(heightSum, nudHeight.Value));

            UcCardObjectChanged(Sender, E);
        }

        protected void UcCardObjectChanged(Object Sender, EventArgs E)
        {
            if (CardObjectChanged != null && !m_Updating)
            {
                CardObjectChanged(this, E);
            }
        }

        public String TransparencyChanged(Object Sender, EventArgs E)
        {
            var TransparentPercent = String.Empty;

            if (Sender is TrackBar)
            {
                var TrackValue = Sender as TrackBar;

                if (TrackValue.Value > 0)
                {
                    // Maps the 0–255 track range to a percentage, so 128 gives 128/255*100 ≈ 50.2,
                    // which rounds to "50%". A sender that is not a TrackBar returns an empty
                    // string.
                    var Percent = (Int32)Math.Round((float)(TrackValue.Value / (float)255 * 100f));
                    TransparentPercent = String.Format("{0}%", Percent);
                }
                else
                {
                    TransparentPercent = "0%";
                }
            }

            return TransparentPercent;
        }

        public virtual void Update(dbIDCardElement UpdateObject, bool IncludeTag)
        {
            // The element is stored as two corners, so its size is the difference between them.
            var width = UpdateObject.ObjXPos2 - UpdateObject.ObjXPos;
            var height = UpdateObject.ObjYPos2 - UpdateObject.ObjYPos;

            cbActive.Checked = UpdateObject.Active;
            // Out-of-range coordinates fall back to 0 and sizes to 1. The check uses LONGEST_SIDE
            // whatever the orientation.
            nudXPos.Value = (UpdateObject.ObjXPos < 0 || UpdateObject.ObjXPos > LONGEST_SIDE) ? 0 : UpdateObject.ObjXPos;
            nudYPos.Value = (UpdateObject.ObjYPos < 0 || UpdateObject.ObjYPos > LONGEST_SIDE) ? 0 : UpdateObject.ObjYPos;
            nudWidth.Value = (width < 1 || width > LONGEST_SIDE) ? 1 : width;
            nudHeight.Value = (height < 1 || height > LONGEST_SIDE) ? 1 : height;

            if (IncludeTag)
            {
                cbActive.Tag = cbActive.Checked;
                nudXPos.Tag = nudXPos.Value;
                nudYPos.Tag = nudYPos.Value;
                nudWidth.Tag = nudWidth.Value;
                nudHeight.Tag = nudHeight.Value;
            }
        }

        /// <summary>
        /// Raised with the control itself as sender.
        /// </summary>
        public event Action<Object, EventArgs> CardObjectChanged;
    }
}
