namespace Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel
{
    partial class TriggerInput
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tlp_TriggerInput = new System.Windows.Forms.TableLayoutPanel();
            l_InputActivation = new System.Windows.Forms.Label();
            nud_Input = new System.Windows.Forms.NumericUpDown();
            rb_InputActivationHigh = new System.Windows.Forms.RadioButton();
            rb_InputActivationLow = new System.Windows.Forms.RadioButton();
            tlp_TriggerInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nud_Input).BeginInit();
            SuspendLayout();
            // 
            // tlp_TriggerInput
            // 
            tlp_TriggerInput.AutoSize = true;
            tlp_TriggerInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tlp_TriggerInput.ColumnCount = 4;
            tlp_TriggerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlp_TriggerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlp_TriggerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlp_TriggerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlp_TriggerInput.Controls.Add(l_InputActivation, 1, 0);
            tlp_TriggerInput.Controls.Add(nud_Input, 0, 0);
            tlp_TriggerInput.Controls.Add(rb_InputActivationHigh, 2, 0);
            tlp_TriggerInput.Controls.Add(rb_InputActivationLow, 3, 0);
            tlp_TriggerInput.Dock = System.Windows.Forms.DockStyle.Fill;
            tlp_TriggerInput.Location = new System.Drawing.Point(0, 0);
            tlp_TriggerInput.Margin = new System.Windows.Forms.Padding(0);
            tlp_TriggerInput.Name = "tlp_TriggerInput";
            tlp_TriggerInput.RowCount = 1;
            tlp_TriggerInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlp_TriggerInput.Size = new System.Drawing.Size(213, 20);
            tlp_TriggerInput.TabIndex = 0;
            // 
            // l_InputActivation
            // 
            l_InputActivation.Anchor = System.Windows.Forms.AnchorStyles.Right;
            l_InputActivation.AutoSize = true;
            l_InputActivation.Location = new System.Drawing.Point(39, 3);
            l_InputActivation.Margin = new System.Windows.Forms.Padding(0);
            l_InputActivation.Name = "l_InputActivation";
            l_InputActivation.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            l_InputActivation.Size = new System.Drawing.Size(70, 13);
            l_InputActivation.TabIndex = 1;
            l_InputActivation.Text = "Aktiv ved:";
            // 
            // nud_Input
            // 
            nud_Input.Anchor = System.Windows.Forms.AnchorStyles.Left;
            nud_Input.Location = new System.Drawing.Point(0, 0);
            nud_Input.Margin = new System.Windows.Forms.Padding(0);
            nud_Input.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            nud_Input.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nud_Input.Name = "nud_Input";
            nud_Input.Size = new System.Drawing.Size(39, 20);
            nud_Input.TabIndex = 0;
            nud_Input.Tag = "1";
            nud_Input.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            nud_Input.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nud_Input.ValueChanged += UiOnInputChanged;
            // 
            // rb_InputActivationHigh
            // 
            rb_InputActivationHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            rb_InputActivationHigh.AutoSize = true;
            rb_InputActivationHigh.Location = new System.Drawing.Point(109, 1);
            rb_InputActivationHigh.Margin = new System.Windows.Forms.Padding(0);
            rb_InputActivationHigh.Name = "rb_InputActivationHigh";
            rb_InputActivationHigh.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            rb_InputActivationHigh.Size = new System.Drawing.Size(51, 17);
            rb_InputActivationHigh.TabIndex = 2;
            rb_InputActivationHigh.TabStop = true;
            rb_InputActivationHigh.Text = "Høj";
            rb_InputActivationHigh.UseVisualStyleBackColor = true;
            rb_InputActivationHigh.CheckedChanged += UiOnActivationChanged;
            // 
            // rb_InputActivationLow
            // 
            rb_InputActivationLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            rb_InputActivationLow.AutoSize = true;
            rb_InputActivationLow.Location = new System.Drawing.Point(160, 1);
            rb_InputActivationLow.Margin = new System.Windows.Forms.Padding(0);
            rb_InputActivationLow.Name = "rb_InputActivationLow";
            rb_InputActivationLow.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            rb_InputActivationLow.Size = new System.Drawing.Size(53, 17);
            rb_InputActivationLow.TabIndex = 3;
            rb_InputActivationLow.TabStop = true;
            rb_InputActivationLow.Text = "Lav";
            rb_InputActivationLow.UseVisualStyleBackColor = true;
            rb_InputActivationLow.CheckedChanged += UiOnActivationChanged;
            // 
            // TriggerInput
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tlp_TriggerInput);
            Name = "TriggerInput";
            Size = new System.Drawing.Size(213, 20);
            tlp_TriggerInput.ResumeLayout(false);
            tlp_TriggerInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nud_Input).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel                                                                                               tlp_TriggerInput;
        private System.Windows.Forms.RadioButton                                                                                                    rb_InputActivationHigh;
        private System.Windows.Forms.RadioButton                                                                                                    rb_InputActivationLow;
        protected System.Windows.Forms.Label                                                                                                        l_InputActivation;

        protected System.Windows.Forms.NumericUpDown                                                                                                nud_Input;
    }
}
