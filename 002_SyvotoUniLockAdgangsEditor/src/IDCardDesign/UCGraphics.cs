/*
 * A WinForms user control edits one graphic element of an ID card design: its shape, base colour,
 * optional gradient colour and style, and transparency, next to the position, size and active
 * fields that come from UCBase. Update loads a dbIDCardGraphics into the controls while m_Updating
 * is set, and can also copy each loaded value into the control's Tag. FillDbObject writes the
 * controls back into such an object. Each user edit goes through a handler that adjusts the
 * dependent controls and then calls the inherited UcCardObjectChanged. ChooseColor, Update and
 * ManageGradienControls share m_TempColor to decide which gradient colour the button shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    public class UCGraphics : UCBase
    {
        private IContainer components = null;

        private ColorDialog colorDialog;
        private GroupBox gbGraphics;

        private Common.UnilockControls.UniLockComboBox cbGradientStyle;
        private Label lbGradientStyle;
        private CheckBox cbUseGradientColor;
        private Button btGradientColor;
        private Button btColor;
        private Label lbColor;
        private RadioButton rbFormEllipse;
        private RadioButton rbFormSquare;
        private Label lbForm;
        private Label lbGradienColor;
        private Label lbTransperentProcent;
        private Label lbTransperentMax;
        private Label lbTransperentMin;
        private TrackBar tbTransparency;
        private Label lbTransparency;
        /// <summary>
        /// Reads Data from the selected ComboBoxItemOid and casts it to the enum. It throws if no
        /// item is selected.
        /// </summary>
        private GradientStyleEnum GraphicsGradientStyle => (GradientStyleEnum)((ComboBoxItemOid)cbGradientStyle.SelectedItem).Data;

        /// <summary>
        /// Holds the gradient colour picked in the dialog, or the colour loaded by Update when
        /// IncludeTag is false. Color.Black means nothing is held, so ManageGradienControls falls
        /// back to the button's Tag.
        /// </summary>
        private Color m_TempColor = Color.Black;


        public UCGraphics()
        {
            InitializeComponent();
            // Must run after InitializeComponent because it positions and fills the controls
            // created there.
            InitializeUiGraphics();
        }

        private void InitializeUiGraphics()
        {
            try
            {
                // The flag is cleared in the finally block, so it is reset even if setup throws.
                m_Updating = true;

                // Initialize ui components to position fit by the Location GorupBox.
                gbGraphics.Location = new Point(gbLocation.Location.X, gbLocation.Location.Y + gbLocation.Height + 10);

                // An assignment expression yields the assigned value, so each Tag gets the same
                // default the control shows, here 30.
                nudXPos.Tag = (nudXPos.Value = 30);
                nudYPos.Tag = (nudYPos.Value = 30);

                nudWidth.Tag = (nudWidth.Value = 500);
                nudHeight.Tag = (nudHeight.Value = 60);

                cbUseGradientColor.Tag = (cbUseGradientColor.Checked = false);

                btColor.Tag = (btColor.BackColor = Color.Black);
                // The checkbox is still unchecked here, so the style and gradient colour controls
                // start disabled.
                lbGradientStyle.Enabled = cbGradientStyle.Enabled = btGradientColor.Enabled = cbUseGradientColor.Checked;
                btGradientColor.Tag = (btGradientColor.BackColor = Color.Blue);

                rbFormSquare.Tag = (rbFormSquare.Checked = true);
                rbFormEllipse.Tag = (rbFormEllipse.Checked = false);

                tbTransparency.Tag = (tbTransparency.Value = 0);

                // The items are added in the order Horizontal, Vertical, Diagonal, Center. Their
                // positions 0 to 3 must match what GetGradientIndex returns, because Update
                // selects items by index.
                cbGradientStyle.Items.Add(new ComboBoxItemOid(1, GetGradienName(GradientStyleEnum.Horization)));
                cbGradientStyle.Items.Add(new ComboBoxItemOid(2, GetGradienName(GradientStyleEnum.Vertical)));
                cbGradientStyle.Items.Add(new ComboBoxItemOid(3, GetGradienName(GradientStyleEnum.Diagonal)));
                cbGradientStyle.Items.Add(new ComboBoxItemOid(4, GetGradienName(GradientStyleEnum.Center)));
                cbGradientStyle.Tag = (cbGradientStyle.SelectedIndex = 0);
                // Also disables lbGradienColor, which the assignment above leaves untouched.
                ManageGradienControls();

                // Register eventhandler to each of the ui components
                rbFormEllipse.CheckedChanged += UcCardObjectChanged;
                rbFormSquare.CheckedChanged += UcCardObjectChanged;


                btColor.Click += ChooseColor;
                btGradientColor.Click += ChooseColor;

                // The checkbox uses Click, not CheckedChanged, so setting Checked in code, as
                // Update does, does not run this handler.
                cbUseGradientColor.Click += UseGradientColor;
                cbGradientStyle.SelectedValueChanged += UcCardObjectChanged;
                tbTransparency.ValueChanged += TransparencyChangedEvent;

            }
            finally
            {
                m_Updating = false;
            }
        }

        /// <summary>
        /// The label shows the string returned by the inherited TransparencyChanged, and then the
        /// change is reported.
        /// </summary>
        private void TransparencyChangedEvent(object Sender, EventArgs E)
        {
            //Update lable with transparency value
            lbTransperentProcent.Text = TransparencyChanged(Sender, E);

            //Call eventhandler UcCardObjectChanged
            UcCardObjectChanged(Sender, E);
        }

        private void UseGradientColor(object Sender, EventArgs E)
        {
            ManageGradienControls();
            UcCardObjectChanged(Sender, E);
        }

        /// <summary>
        /// Both colour buttons use this handler, which tells them apart by sender. If the dialog is
        /// cancelled, the colours stay as they were but the change is still reported.
        /// </summary>
        private void ChooseColor(object Sender, EventArgs E)
        {
            if (DialogResult.OK == colorDialog.ShowDialog())
            {
                Button SenderContoll = Sender as Button;
                if (SenderContoll == btColor)
                {
                    btColor.BackColor = colorDialog.Color;
                }
                else if (SenderContoll == btGradientColor)
                {
                    // The pick is also kept in m_TempColor, so unchecking and rechecking the
                    // gradient box shows this colour again rather than the Tag colour.
                    m_TempColor = btGradientColor.BackColor = colorDialog.Color;
                }

            }

            UcCardObjectChanged(Sender, E);
        }

        /// <summary>
        /// Sets the gradient button's colour and enables the four gradient controls from the
        /// checkbox. Example: the user picks red and then unchecks the box, so the button turns
        /// SystemColors.Control. When the box is checked again, the button shows red from
        /// m_TempColor. FillDbObject reads this button's BackColor, so with the gradient off,
        /// GradientColor2 is saved as SystemColors.Control.
        /// </summary>
        private void ManageGradienControls()
        {
            if (m_TempColor != Color.Black)
            {
                btGradientColor.BackColor = (cbUseGradientColor.Checked ? m_TempColor : SystemColors.Control);
            }
            else
            {
                // The Tag holds Color.Blue from setup, or the loaded GradientColor2 when Update
                // ran with IncludeTag.
                btGradientColor.BackColor = (cbUseGradientColor.Checked ? (Color)btGradientColor.Tag : SystemColors.Control);
            }
            lbGradientStyle.Enabled = cbGradientStyle.Enabled = (lbGradienColor.Enabled = btGradientColor.Enabled = cbUseGradientColor.Checked);


        }

        /// <summary>
        /// A ShapeEnum value other than Square or Ellipse leaves both radio buttons as they were.
        /// The Tags are still refreshed from their current state.
        /// </summary>
        private void SetGraphicsShape(ShapeEnum Shape, bool IncludeTag)
        {
            if (Shape == ShapeEnum.Square)
            {
                rbFormSquare.Checked = true;
                rbFormEllipse.Checked = false;
            }
            else if (Shape == ShapeEnum.Ellipse)
            {
                rbFormSquare.Checked = false;
                rbFormEllipse.Checked = true;
            }

            if (IncludeTag)
            {
                rbFormSquare.Tag = rbFormSquare.Checked;
                rbFormEllipse.Tag = rbFormEllipse.Checked;
            }
        }

        /// <summary>
        /// An unlisted style gives an empty string.
        /// </summary>
        private string GetGradienName(GradientStyleEnum Style)
        {
            string GradientName = string.Empty;
            switch (Style)
            {
                case GradientStyleEnum.Horization:
                    GradientName = "Horisontal";
                    break;
                case GradientStyleEnum.Vertical:
                    GradientName = "Vertikal";
                    break;
                case GradientStyleEnum.Diagonal:
                    GradientName = "Diagonal";
                    break;
                case GradientStyleEnum.Center:
                    GradientName = "Center";
                    break;
            }

            return GradientName;
        }

        /// <summary>
        /// An unlisted style falls back to index 0, which is the Horizontal item.
        /// </summary>
        private int GetGradientIndex(GradientStyleEnum Style)
        {
            int GradienIndex = 0;
            switch (Style)
            {
                case GradientStyleEnum.Horization:
                    GradienIndex = 0;
                    break;
                case GradientStyleEnum.Vertical:
                    GradienIndex = 1;
                    break;
                case GradientStyleEnum.Diagonal:
                    GradienIndex = 2;
                    break;
                case GradientStyleEnum.Center:
                    GradienIndex = 3;
                    break;
            }

            return GradienIndex;
        }



        /// <summary>
        /// Does nothing unless the element is a dbIDCardGraphics. Any state other than Square
        /// checked is saved as Ellipse, and Transparency is the track bar value, 0 to 255.
        /// </summary>
        public void FillDbObject(dbIDCardElement CardElement)
        {
            if (CardElement is dbIDCardGraphics)
            {
                (CardElement as dbIDCardGraphics).Active = cbActive.Checked;
                (CardElement as dbIDCardGraphics).ObjXPos = (int)nudXPos.Value;
                (CardElement as dbIDCardGraphics).ObjYPos = (int)nudYPos.Value;
                (CardElement as dbIDCardGraphics).ObjWidth = (int)nudWidth.Value;
                (CardElement as dbIDCardGraphics).ObjHeight = (int)nudHeight.Value;
                (CardElement as dbIDCardGraphics).GradientColor1 = btColor.BackColor;
                (CardElement as dbIDCardGraphics).GradientColor2 = btGradientColor.BackColor;
                (CardElement as dbIDCardGraphics).GradientStyle = GraphicsGradientStyle;
                (CardElement as dbIDCardGraphics).UseGradientColor = cbUseGradientColor.Checked;
                (CardElement as dbIDCardGraphics).Shape = (rbFormSquare.Checked ? ShapeEnum.Square : ShapeEnum.Ellipse);
                (CardElement as dbIDCardGraphics).Transparency = tbTransparency.Value;
            }
        }

        /// <summary>
        /// Does nothing for elements that are not a dbIDCardGraphics, apart from setting and
        /// clearing m_Updating.
        /// </summary>
        public override void Update(dbIDCardElement UpdateObject, bool IncludeTag)
        {
            m_Updating = true;
            try
            {
                dbIDCardGraphics GraphicsObject = UpdateObject as dbIDCardGraphics;
                if (GraphicsObject != null)
                {
                    // The base call fills the shared active, position and size controls before the
                    // graphics fields are loaded.
                    base.Update(GraphicsObject, IncludeTag);
                    btColor.BackColor = GraphicsObject.GradientColor1;
                    btGradientColor.BackColor = GraphicsObject.GradientColor2;
                    // This does not fire the Click handler, so the enable state and button colour
                    // are corrected later by the explicit ManageGradienControls call.
                    cbUseGradientColor.Checked = GraphicsObject.UseGradientColor;
                    cbGradientStyle.SelectedIndex = GetGradientIndex(GraphicsObject.GradientStyle);
                    // TrackBar.Value throws ArgumentOutOfRangeException if the stored transparency
                    // is outside 0 to 255.
                    tbTransparency.Value = GraphicsObject.Transparency;

                    SetGraphicsShape(GraphicsObject.Shape, IncludeTag);

                    // These Tag values become the baseline the control was loaded with, just as
                    // the defaults were during setup.
                    if (IncludeTag)
                    {
                        btColor.Tag = btColor.BackColor;
                        btGradientColor.Tag = btGradientColor.BackColor;
                        cbUseGradientColor.Tag = cbUseGradientColor.Checked;
                        cbGradientStyle.Tag = cbGradientStyle.SelectedIndex;
                        tbTransparency.Tag = tbTransparency.Value;
                    }

                    // Set after the Tag snapshot so ManageGradienControls restores from the
                    // loaded GradientColor2 (kept in the Tag when IncludeTag is set, otherwise in
                    // m_TempColor) rather than a colour picked for a previous element.
                    m_TempColor = IncludeTag ? Color.Black : GraphicsObject.GradientColor2;
                    // With IncludeTag true and gradient off, the button shows SystemColors.Control
                    // while its Tag keeps the loaded GradientColor2.
                    ManageGradienControls();
                }

            }
            finally
            {
                m_Updating = false;
            }

        }


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if one was created, before the base
            // class disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.gbGraphics = new System.Windows.Forms.GroupBox();
            this.lbTransperentProcent = new System.Windows.Forms.Label();
            this.lbTransperentMax = new System.Windows.Forms.Label();
            this.lbTransperentMin = new System.Windows.Forms.Label();
            this.tbTransparency = new System.Windows.Forms.TrackBar();
            this.lbTransparency = new System.Windows.Forms.Label();
            this.lbGradienColor = new System.Windows.Forms.Label();
            this.rbFormEllipse = new System.Windows.Forms.RadioButton();
            this.rbFormSquare = new System.Windows.Forms.RadioButton();
            this.lbForm = new System.Windows.Forms.Label();
            this.cbGradientStyle = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox();
            this.lbGradientStyle = new System.Windows.Forms.Label();
            this.cbUseGradientColor = new System.Windows.Forms.CheckBox();
            this.btGradientColor = new System.Windows.Forms.Button();
            this.btColor = new System.Windows.Forms.Button();
            this.lbColor = new System.Windows.Forms.Label();
            this.gbLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            this.gbGraphics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).BeginInit();
            this.SuspendLayout();
            // 
            // gbGraphics
            // 
            this.gbGraphics.Controls.Add(this.lbTransperentProcent);
            this.gbGraphics.Controls.Add(this.lbTransperentMax);
            this.gbGraphics.Controls.Add(this.lbTransperentMin);
            this.gbGraphics.Controls.Add(this.tbTransparency);
            this.gbGraphics.Controls.Add(this.lbTransparency);
            this.gbGraphics.Controls.Add(this.lbGradienColor);
            this.gbGraphics.Controls.Add(this.rbFormEllipse);
            this.gbGraphics.Controls.Add(this.rbFormSquare);
            this.gbGraphics.Controls.Add(this.lbForm);
            this.gbGraphics.Controls.Add(this.cbGradientStyle);
            this.gbGraphics.Controls.Add(this.lbGradientStyle);
            this.gbGraphics.Controls.Add(this.cbUseGradientColor);
            this.gbGraphics.Controls.Add(this.btGradientColor);
            this.gbGraphics.Controls.Add(this.btColor);
            this.gbGraphics.Controls.Add(this.lbColor);
            this.gbGraphics.Location = new System.Drawing.Point(0, 128);
            this.gbGraphics.Name = "gbGraphics";
            this.gbGraphics.Size = new System.Drawing.Size(400, 197);
            this.gbGraphics.TabIndex = 47;
            this.gbGraphics.TabStop = false;
            this.gbGraphics.Text = "Grafisk element";
            // 
            // lbTransperentProcent
            // 
            this.lbTransperentProcent.AutoSize = true;
            this.lbTransperentProcent.Location = new System.Drawing.Point(321, 147);
            this.lbTransperentProcent.Name = "lbTransperentProcent";
            this.lbTransperentProcent.Size = new System.Drawing.Size(21, 13);
            this.lbTransperentProcent.TabIndex = 110;
            this.lbTransperentProcent.Text = "0%";
            // 
            // lbTransperentMax
            // 
            this.lbTransperentMax.AutoSize = true;
            this.lbTransperentMax.Location = new System.Drawing.Point(283, 147);
            this.lbTransperentMax.Name = "lbTransperentMax";
            this.lbTransperentMax.Size = new System.Drawing.Size(30, 13);
            this.lbTransperentMax.TabIndex = 109;
            this.lbTransperentMax.Text = "Max.";
            // 
            // lbTransperentMin
            // 
            this.lbTransperentMin.AutoSize = true;
            this.lbTransperentMin.Location = new System.Drawing.Point(94, 147);
            this.lbTransperentMin.Name = "lbTransperentMin";
            this.lbTransperentMin.Size = new System.Drawing.Size(27, 13);
            this.lbTransperentMin.TabIndex = 108;
            this.lbTransperentMin.Text = "Min.";
            // 
            // tbTransparency
            // 
            this.tbTransparency.Location = new System.Drawing.Point(118, 146);
            this.tbTransparency.Maximum = 255;
            this.tbTransparency.Name = "tbTransparency";
            this.tbTransparency.Size = new System.Drawing.Size(166, 45);
            this.tbTransparency.TabIndex = 107;
            this.tbTransparency.TickFrequency = 15;
            // 
            // lbTransparency
            // 
            this.lbTransparency.AutoSize = true;
            this.lbTransparency.Location = new System.Drawing.Point(7, 147);
            this.lbTransparency.Name = "lbTransparency";
            this.lbTransparency.Size = new System.Drawing.Size(67, 13);
            this.lbTransparency.TabIndex = 106;
            this.lbTransparency.Text = "Transparent:";
            // 
            // lbGradienColor
            // 
            this.lbGradienColor.AutoSize = true;
            this.lbGradienColor.Location = new System.Drawing.Point(7, 112);
            this.lbGradienColor.Name = "lbGradienColor";
            this.lbGradienColor.Size = new System.Drawing.Size(37, 13);
            this.lbGradienColor.TabIndex = 77;
            this.lbGradienColor.Text = "Farve:";
            // 
            // rbFormEllipse
            // 
            this.rbFormEllipse.AutoSize = true;
            this.rbFormEllipse.Location = new System.Drawing.Point(125, 26);
            this.rbFormEllipse.Name = "rbFormEllipse";
            this.rbFormEllipse.Size = new System.Drawing.Size(55, 17);
            this.rbFormEllipse.TabIndex = 75;
            this.rbFormEllipse.Text = "Ellipse";
            this.rbFormEllipse.UseVisualStyleBackColor = true;
            // 
            // rbFormSquare
            // 
            this.rbFormSquare.AutoSize = true;
            this.rbFormSquare.Checked = true;
            this.rbFormSquare.Location = new System.Drawing.Point(49, 26);
            this.rbFormSquare.Name = "rbFormSquare";
            this.rbFormSquare.Size = new System.Drawing.Size(66, 17);
            this.rbFormSquare.TabIndex = 74;
            this.rbFormSquare.TabStop = true;
            this.rbFormSquare.Text = "Firkantet";
            this.rbFormSquare.UseVisualStyleBackColor = true;
            // 
            // lbForm
            // 
            this.lbForm.AutoSize = true;
            this.lbForm.Location = new System.Drawing.Point(6, 28);
            this.lbForm.Name = "lbForm";
            this.lbForm.Size = new System.Drawing.Size(33, 13);
            this.lbForm.TabIndex = 73;
            this.lbForm.Text = "Form:";
            // 
            // cbGradientStyle
            // 
            this.cbGradientStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGradientStyle.FormattingEnabled = true;
            this.cbGradientStyle.Location = new System.Drawing.Point(121, 109);
            this.cbGradientStyle.Name = "cbGradientStyle";
            this.cbGradientStyle.Size = new System.Drawing.Size(114, 21);
            this.cbGradientStyle.TabIndex = 67;
            // 
            // lbGradientStyle
            // 
            this.lbGradientStyle.AutoSize = true;
            this.lbGradientStyle.Location = new System.Drawing.Point(91, 112);
            this.lbGradientStyle.Name = "lbGradientStyle";
            this.lbGradientStyle.Size = new System.Drawing.Size(24, 13);
            this.lbGradientStyle.TabIndex = 66;
            this.lbGradientStyle.Text = "Stil:";
            // 
            // cbUseGradientColor
            // 
            this.cbUseGradientColor.AutoSize = true;
            this.cbUseGradientColor.Location = new System.Drawing.Point(9, 81);
            this.cbUseGradientColor.Name = "cbUseGradientColor";
            this.cbUseGradientColor.Size = new System.Drawing.Size(131, 17);
            this.cbUseGradientColor.TabIndex = 65;
            this.cbUseGradientColor.Text = "Anvend gradient farve";
            this.cbUseGradientColor.UseVisualStyleBackColor = true;
            // 
            // btGradientColor
            // 
            this.btGradientColor.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(192)));
            this.btGradientColor.Location = new System.Drawing.Point(53, 108);
            this.btGradientColor.Name = "btGradientColor";
            this.btGradientColor.Size = new System.Drawing.Size(20, 20);
            this.btGradientColor.TabIndex = 63;
            this.btGradientColor.UseVisualStyleBackColor = false;
            // 
            // btColor
            // 
            this.btColor.BackColor = System.Drawing.Color.Black;
            this.btColor.Location = new System.Drawing.Point(53, 51);
            this.btColor.Name = "btColor";
            this.btColor.Size = new System.Drawing.Size(20, 20);
            this.btColor.TabIndex = 61;
            this.btColor.UseVisualStyleBackColor = false;
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(6, 55);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(37, 13);
            this.lbColor.TabIndex = 60;
            this.lbColor.Text = "Farve:";
            // 
            // UCGraphics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbGraphics);
            this.Name = "UCGraphics";
            this.Size = new System.Drawing.Size(400, 331);
            this.Controls.SetChildIndex(this.gbGraphics, 0);
            this.Controls.SetChildIndex(this.gbLocation, 0);
            this.Controls.SetChildIndex(this.cbActive, 0);
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            this.gbGraphics.ResumeLayout(false);
            this.gbGraphics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
