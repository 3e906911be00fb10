/*
 * A collapsible panel whose title stays visible in both states. The title row holds a label
 * followed by a horizontal line, drawn by a text-less label stretched across the rest of the row,
 * and the client area sits in the row below. Toggling works the same way as in the other panel: a
 * Button or a PictureBox, chosen by HighlightedButton, is bound to UiOnToggle and
 * UiOnTogglePreviewKeyDown. Expanded is the only state; its setter refreshes icon and tip and, at
 * run time, shows or hides just ClientArea.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.CollapsiblePanel
{
    [Designer(typeof(CollapsiblePanelPermanentTitleDesigner))]
    public partial class CollapsiblePanelPermanentTitle : UserControl
    {
        public CollapsiblePanelPermanentTitle()
        {
            InitializeComponent();
            // Shows the Button and hides the PictureBox; client area visibility is left to the
            // Expanded setter.
            HighlightedButton = true;
            // Sets the line to the same colour the designer gives it, keeping ForeColor in step
            // with BackColor.
            TitleLineColor = SystemColors.ControlText;
            // m_Expanded starts false, so the expand icon and tip are applied, though neither is
            // set yet.
            SetToggleImage();
            SetToggleTip();
        }

        /// <summary>
        /// The state read by SetToggleImage and SetToggleTip; it is written only through Expanded.
        /// </summary>
        private bool m_Expanded;
        private string m_ExpandTip;
        private string m_CloseTip;
        private Image m_ExpandImage;
        private Image m_CloseImage;
        private bool m_HighlightedButton;

        public Boolean HighlightedButton
        {
            get { return this.m_HighlightedButton; }
            set
            {
                this.SuspendLayout();
                this.m_HighlightedButton = value;
                this.b_Toggle.Visible = value;
                this.pb_Toggle.Visible = !value;
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Content serialization makes the designer save the child controls placed in the panel,
        /// since the property has no setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel ClientArea
        {
            get { return this.p_ClientArea; }
        }

        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public String Title
        {
            get { return this.l_Title.Text; }
            set { this.l_Title.Text = value; }
        }

        /// <summary>
        /// The line label has no text, so its BackColor is what is drawn; the setter writes both
        /// colours and the getter reads BackColor.
        /// </summary>
        public Color TitleLineColor
        {
            get { return this.l_Line.BackColor; }
            set { this.l_Line.ForeColor = this.l_Line.BackColor = value; }
        }

        /// <summary>
        /// The label is anchored left and right, so its width follows the title row; only thickness
        /// is set here, 1 pixel by default.
        /// </summary>
        public int TitleLineHeight
        {
            get { return this.l_Line.Height; }
            set { this.l_Line.Height = value; }
        }

        public Boolean Expanded
        {
            get { return this.m_Expanded; }
            set
            {
                // Assigned first because SetToggleImage and SetToggleTip read Expanded back to
                // pick close or expand resources.
                this.m_Expanded = value;
                this.SetToggleImage();
                this.SetToggleTip();

                // In the designer the client area keeps its current visibility, while the icon and
                // tip still update.
                if (!this.DesignMode)
                {
                    this.SuspendLayout();
                    // Only the client area is hidden; the title and its line stay in place in both
                    // states.
                    this.p_ClientArea.Visible = this.m_Expanded;
                    this.ResumeLayout();
                }

                this.Invalidate();
            }
        }

        public Image ExpandIcon
        {
            get { return this.m_ExpandImage; }
            set
            {
                this.m_ExpandImage = value;
                this.SetToggleImage();
            }
        }

        public Image CloseIcon
        {
            get { return this.m_CloseImage; }
            set
            {
                this.m_CloseImage = value;
                this.SetToggleImage();
            }
        }

        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public String ExpandTip
        {
            get { return this.m_ExpandTip; }
            set
            {
                this.m_ExpandTip = value;
                this.SetToggleTip();
            }
        }

        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public String CloseTip
        {
            get { return this.m_CloseTip; }
            set
            {
                this.m_CloseTip = value;
                this.SetToggleTip();
            }
        }

        private void UiOnToggle(Object sender, EventArgs e)
        {
            // Used by both toggle controls; each click inverts the state.
            this.Expanded = !this.Expanded;
        }

        private void UiOnTogglePreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            // Down forces expanded and Up forces collapsed, regardless of the current state; other
            // keys are ignored.
            if (e.KeyCode == Keys.Down)
            {
                this.Expanded = true;
                return; //Eager.
            }

            if (e.KeyCode == Keys.Up)
                this.Expanded = false;
        }

        private void SetToggleTip()
        {
            // Both toggles get the same text, so changing HighlightedButton needs no tooltip
            // refresh.
            this.toolTip1.SetToolTip(this.b_Toggle, this.Expanded ? this.CloseTip : this.ExpandTip);
            this.toolTip1.SetToolTip(this.pb_Toggle, this.Expanded ? this.CloseTip : this.ExpandTip);
        }

        private void SetToggleImage()
        {
            // Both toggles share one image; collapsed shows ExpandIcon and expanded shows
            // CloseIcon.
            this.pb_Toggle.Image = this.b_Toggle.Image = this.Expanded ? this.CloseIcon : this.ExpandIcon;
        }
    }
}
