using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.AccessRestrictable {
    partial class AccessRestrictablePanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_AccessRestrictablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.u_RightsInfo = new Syvoto.UniLock.Common.UnilockControls.PageRightsInfo();
            this.p_ClientArea = new System.Windows.Forms.Panel();
            this.tlp_AccessRestrictablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_AccessRestrictablePanel
            // 
            this.tlp_AccessRestrictablePanel.AutoSize = true;
            this.tlp_AccessRestrictablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_AccessRestrictablePanel.ColumnCount = 1;
            this.tlp_AccessRestrictablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_AccessRestrictablePanel.Controls.Add(this.u_RightsInfo, 0, 0);
            this.tlp_AccessRestrictablePanel.Controls.Add(this.p_ClientArea, 0, 1);
            this.tlp_AccessRestrictablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_AccessRestrictablePanel.Location = new System.Drawing.Point(0, 0);
            this.tlp_AccessRestrictablePanel.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_AccessRestrictablePanel.Name = "tlp_AccessRestrictablePanel";
            this.tlp_AccessRestrictablePanel.RowCount = 2;
            this.tlp_AccessRestrictablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_AccessRestrictablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_AccessRestrictablePanel.Size = new System.Drawing.Size(350, 150);
            this.tlp_AccessRestrictablePanel.TabIndex = 0;
            this.tlp_AccessRestrictablePanel.SizeChanged += new System.EventHandler(this.UiOnSizeChanged);
            // 
            // u_RightsInfo
            // 
            this.u_RightsInfo.CurrentDisplayRight = Syvoto.UniLock.Common.Types.PageRight.ChangesDisallowed;
            this.u_RightsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.u_RightsInfo.LicenseMessage = null;
            this.u_RightsInfo.Location = new System.Drawing.Point(3, 3);
            this.u_RightsInfo.Name = "u_RightsInfo";
            this.u_RightsInfo.Size = new System.Drawing.Size(344, 26);
            this.u_RightsInfo.TabIndex = 2;
            this.u_RightsInfo.TextColor = System.Drawing.SystemColors.ControlText;
            this.u_RightsInfo.Visible = false;
            // 
            // p_ClientArea
            // 
            this.p_ClientArea.AutoSize = true;
            this.p_ClientArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.p_ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_ClientArea.Location = new System.Drawing.Point(0, 32);
            this.p_ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.p_ClientArea.Name = "p_ClientArea";
            this.p_ClientArea.Size = new System.Drawing.Size(350, 118);
            this.p_ClientArea.TabIndex = 0;
            // 
            // AccessRestrictablePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_AccessRestrictablePanel);
            this.DoubleBuffered = true;
            this.Name = "AccessRestrictablePanel";
            this.Size = new System.Drawing.Size(350, 150);
            this.tlp_AccessRestrictablePanel.ResumeLayout(false);
            this.tlp_AccessRestrictablePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private bool m_EnabledOnNotAllowed;
        private bool m_VisibleOnNoView;

        private AccessRight m_CurrentAccessRight = AccessRight.Admin;
        private PageRight m_DisplayRights = PageRight.ChangesDisallowed;
        private bool m_IsInstallPc = true;
        private RightsInfoVisibleType m_RightsInfoVisible = RightsInfoVisibleType.Always;

        private System.Windows.Forms.TableLayoutPanel tlp_AccessRestrictablePanel;
        private System.Windows.Forms.Panel p_ClientArea;
        private PageRightsInfo u_RightsInfo;

        public AccessRestrictablePanel()
        {
            this.InitializeComponent();
            this.EnabledOnNotAllowed = false;
            this.VisibleOnNoView = false;

            this.u_RightsInfo.CurrentDisplayRight = this.DesignMode ? PageRight.ChangesDisallowed : PageRight.Full;

            p_ClientArea.Visible = true;
            p_ClientArea.Enabled = true;
        }

        public string LicenseMessage
        {
            get { return this.u_RightsInfo.LicenseMessage; }
            set { this.u_RightsInfo.LicenseMessage = value; }
        }

        public Color MessageTextColor
        {
            get { return this.u_RightsInfo.TextColor; }
            set { this.u_RightsInfo.TextColor = value; }
        }

        public Syvoto.UniLock.Common.UnilockControls.Forms.IWindowManager<Types.DataContracts.Enums.UniLockObjectType> WindowManager
        {
            get { return this.u_RightsInfo.WindowManager; }
            set { this.u_RightsInfo.WindowManager = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Panel ClientArea
        {
            get { return this.p_ClientArea; }
        }

        public bool ClientAreaAutoSize
        {
            get { return this.p_ClientArea.AutoSize; }
            set { this.p_ClientArea.AutoSize = value; }
        }

        public AutoSizeMode ClientAreaAutoSizeMode
        {
            get { return this.p_ClientArea.AutoSizeMode; }
            set { this.p_ClientArea.AutoSizeMode = value; }
        }

        public bool ClientAreaAutoScroll
        {
            get { return this.p_ClientArea.AutoScroll; }
            set { this.p_ClientArea.AutoScroll = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public RightsInfoVisibleType RightsInfoVisible
        {
            get { return this.m_RightsInfoVisible; }
            set
            {
                if (this.m_RightsInfoVisible != (this.m_RightsInfoVisible = value))
                {
                    this.UpdateCurrentRight();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool IsInstallPc
        {
            get { return this.m_IsInstallPc; }
            set
            {
                if (this.m_IsInstallPc != (this.m_IsInstallPc = value))
                {
                    this.UpdateCurrentRight();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public PageRight DisplayRight
        {
            get { return this.m_DisplayRights; }
            set
            {
                if (this.m_DisplayRights != (this.m_DisplayRights = value))
                {
                    this.UpdateCurrentRight();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public AccessRight CurrentAccessRight
        {
            get { return this.m_CurrentAccessRight; }
            set
            {
                if (this.m_CurrentAccessRight != (this.m_CurrentAccessRight = value))
                {
                    this.UpdateCurrentRight();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool EnabledOnNotAllowed
        {
            get { return this.m_EnabledOnNotAllowed; }
            set
            {
                if (this.m_EnabledOnNotAllowed != (this.m_EnabledOnNotAllowed = value))
                {
                    this.UpdateCurrentRight();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool VisibleOnNoView
        {
            get { return this.m_VisibleOnNoView; }
            set
            {
                if (this.m_VisibleOnNoView != (this.m_VisibleOnNoView = value))
                {
                    this.UpdateCurrentRight();
                }
            }
        }

        private void UiOnSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.p_ClientArea.AutoScroll
                    && (!p_ClientArea.AutoSize
                        || p_ClientArea.AutoSizeMode == AutoSizeMode.GrowOnly))
                {
                    this.p_ClientArea.Dock = DockStyle.None;
                    this.p_ClientArea.Height = this.p_ClientArea.Parent.DisplayRectangle.Height;
                    this.p_ClientArea.Width = this.p_ClientArea.Parent.DisplayRectangle.Width;
                }
            }
            finally
            {
                this.p_ClientArea.Dock = DockStyle.Fill;
            }
        }

        private void UpdateCurrentRight()
        {
            var currentAccessRight = this.CurrentAccessRight;
            if (this.DisplayRight == PageRight.NoView
                || currentAccessRight == AccessRight.None
                || currentAccessRight == AccessRight.Denied)
            {
                this.UpdateView(PageRight.NoView);
            }
            else if (this.DisplayRight == PageRight.ChangesDisallowed
                     || currentAccessRight == AccessRight.ViewOnly)
            {
                this.UpdateView(PageRight.ChangesDisallowed);
            }
            else if (this.DisplayRight == PageRight.RemoteChangesDisallowed && !this.IsInstallPc)
            {
                this.UpdateView(PageRight.RemoteChangesDisallowed);
            }
            else if (this.DisplayRight == PageRight.LicenseError)
            {
                this.UpdateView(PageRight.LicenseError);
            }
            else
            {
                this.UpdateView(PageRight.Full);
            }
        }

        private void UpdateView(PageRight displayRight)
        {
            if (this.GetRightsInfoVisible(displayRight))
            {
                this.u_RightsInfo.CurrentDisplayRight = displayRight;
            }
            else
            {
                this.u_RightsInfo.Visible = false;
            }
            this.p_ClientArea.Visible = displayRight != PageRight.NoView || this.VisibleOnNoView;

            this.SetEnabled(
                displayRight == PageRight.NoView
                    ? false
                    : displayRight == PageRight.Full || displayRight == PageRight.LicenseError
                        ? true
                        : this.EnabledOnNotAllowed);
        }

        private bool GetRightsInfoVisible(PageRight displayRight)
        {
            if (this.RightsInfoVisible.HasFlag(RightsInfoVisibleType.Always))
            {
                return true;
            }
            if (this.RightsInfoVisible == RightsInfoVisibleType.Never)
            {
                return false;
            }

            if (displayRight == PageRight.NoView && !this.RightsInfoVisible.HasFlag(RightsInfoVisibleType.OnNoView))
            {
                return false;
            }
            if (displayRight == PageRight.ChangesDisallowed
                && !this.RightsInfoVisible.HasFlag(RightsInfoVisibleType.OnChangesDisallowed))
            {
                return false;
            }
            if (displayRight == PageRight.RemoteChangesDisallowed
                && !this.RightsInfoVisible.HasFlag(RightsInfoVisibleType.OnRemoteChangesDisallowed))
            {
                return false;
            }
            return true;
        }

        private void SetEnabled(bool enabled)
        {
            this.p_ClientArea.Enabled = enabled;
            foreach (Control control in this.p_ClientArea.Controls)
            {
                control.Enabled = enabled;
            }
        }
    }
}
