/*
 * Shows the log files available for a log file setup in a drop-down list and, when the button is
 * clicked, raises View with that setup and the chosen token. Populate stores the setup, gets the
 * tokens from the service client, reverses them and fills the combo box with each token's Id in
 * log time format, so list index and combo index match. The button is enabled only while that list
 * is non-empty and matches the combo item count. Populate must run before a click can raise View.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.UnilockControls.LogFile
{   public class ViewLogFile : UserControl
    {   private LogFileSetupBase                m_LogFileSetup;
        /// <summary>
        /// Token list kept in the same order as the combo box items, so SelectedIndex picks a token
        /// directly; it is replaced on each Populate.
        /// </summary>
        private List<LogFileToken>              m_AvailableLogFiles;

        private System.ComponentModel.IContainer    components;
        private TableLayoutPanel                    tlp_ViewLogFile;
        private UniLockComboBox                     cb_Available;
        private Button                              b_View;
        private Label                               l_Header;

        /// <summary>
        /// Raised from the button click with the stored setup and the selected token, which is null
        /// when no valid item is selected.
        /// </summary>
        public event EventHandler<LogFileEventArgs>         View;

        #region public 
        public ViewLogFile()
        {   InitializeComponent();
            m_LogFileSetup                          = null;
            m_AvailableLogFiles                     = new List<LogFileToken>();
        }

        public string                               HeaderText
        {
            get { return this.l_Header.Text; }
            set { this.l_Header.Text                = value; }
        }

        public string                               ButtonText
        { 
            get { return this.b_View.Text; }
            set { this.b_View.Text                  = value; }
        }

        public void                                 Populate(LogFileSetupBase logFileSetup)
        {   try
            {   Enabling(false);
                SafeInvoker
                    .Call(new Action(() =>
                        {   m_LogFileSetup          = logFileSetup;
                            LogFileToken selectedLogFileToken = null;
                            // A token is remembered only when the selected index is greater than
                            // zero and both the list and the combo hold items.
                            if (m_AvailableLogFiles != null && 0 < m_AvailableLogFiles.Count && 0 < this.cb_Available.Items.Count && 0 < this.cb_Available.SelectedIndex)
                            {   selectedLogFileToken    = m_AvailableLogFiles[this.cb_Available.SelectedIndex];
                            }
                            this.cb_Available.Items.Clear();
                            // Replaces the list with the tokens returned for this setup; the combo
                            // was cleared first so no stale items remain.
                            ULServiceClient.UniqueInstance.Data.GetLogFileTokens(out m_AvailableLogFiles, m_LogFileSetup);
                            // With no tokens a single none item is shown while the list stays
                            // empty, so item count 1 differs from token count 0 and Enabling keeps
                            // the button off.
                            if (m_AvailableLogFiles.Count < 1)
                            {   cb_Available.Items.Add(UnilockResources.DEFAULT_TEXT_NONE);                                
                            }
                            else
                            {   m_AvailableLogFiles.Reverse();
                                // The list itself was reversed before filling, so combo item i
                                // shows token i.
                                foreach (var availableLogFile in m_AvailableLogFiles)
                                {   this.cb_Available.Items.Add(availableLogFile.Id.ToLogTimeFormat());
                                }
                            }
                            // Selects the remembered token at its position in the new list, else
                            // item 0, which is the first token or the none entry.
                            this.cb_Available.SelectedIndex    = m_AvailableLogFiles != null && selectedLogFileToken != null && m_AvailableLogFiles.Contains(selectedLogFileToken) ?
                                m_AvailableLogFiles.IndexOf(selectedLogFileToken) : 0;
                            
                         }), this, null);
            }
            finally
            {   Enabling(true);
            }
        }
        #endregion

        #region private
        private void UiOnViewLogFile(object sender, EventArgs e)
        {   try
            {   this.b_View.Enabled                 = false;
                LogFileToken logFileToken = null;
                // The index is checked against the list, so with only the none entry (index 0,
                // empty list) the token stays null.
                if (m_AvailableLogFiles != null && (0 <= this.cb_Available.SelectedIndex && this.cb_Available.SelectedIndex < m_AvailableLogFiles.Count))
                {   logFileToken                    = m_AvailableLogFiles[this.cb_Available.SelectedIndex];
                }
                // Without a setup from Populate no event is raised; the error is only traced.
                if (m_LogFileSetup == null)
                {   SyvotoTrace.Tracer.TraceError("ViewLogFile::UiOnViewLogFile  m_LogFileSetup not set");
                    return;
                }
                NotifyViewLogFile(logFileToken);
            }
            finally
            {   this.b_View.Enabled                 = true;
            }
        }

        /// <summary>
        /// Example: enabled true with 3 tokens and 3 combo items turns the button on; false, an
        /// empty list or differing counts turn it off.
        /// </summary>
        private void Enabling(bool enabled)
        {   this.b_View.Enabled                     = enabled && m_AvailableLogFiles != null && 0 < m_AvailableLogFiles.Count && m_AvailableLogFiles.Count == this.cb_Available.Items.Count;
        }

        /// <summary>
        /// Handlers receive the setup stored by the last Populate.
        /// </summary>
        private void NotifyViewLogFile(LogFileToken logFileToken)
        {   if (View != null)
            {   View(this, new LogFileEventArgs(m_LogFileSetup, logFileToken));
            }
        }
        #endregion

        #region designer
        /// <summary>
        /// Disposes the designer container only when disposing managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {   if (disposing && components != null)
            {   components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header label, combo box and view button in a single-row table layout docked
        /// to fill the control, and wires the button click to UiOnViewLogFile.
        /// </summary>
        private void InitializeComponent()
        {   this.tlp_ViewLogFile                    = new TableLayoutPanel();
            this.l_Header                           = new Label();
            this.b_View                             = new Button();
            this.cb_Available                       = new UniLockComboBox();
            this.tlp_ViewLogFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_ViewLogFile
            // 
            this.tlp_ViewLogFile.AutoSize           = true;
            this.tlp_ViewLogFile.AutoSizeMode       = AutoSizeMode.GrowAndShrink;
            this.tlp_ViewLogFile.ColumnCount        = 3;
            this.tlp_ViewLogFile.ColumnStyles.Add(new ColumnStyle());
            this.tlp_ViewLogFile.ColumnStyles.Add(new ColumnStyle());
            this.tlp_ViewLogFile.ColumnStyles.Add(new ColumnStyle());
            this.tlp_ViewLogFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlp_ViewLogFile.Controls.Add(this.l_Header, 0, 0);
            this.tlp_ViewLogFile.Controls.Add(this.b_View, 1, 0);
            this.tlp_ViewLogFile.Controls.Add(this.cb_Available, 1, 0);
            this.tlp_ViewLogFile.Dock               = DockStyle.Fill;
            this.tlp_ViewLogFile.Location           = new System.Drawing.Point(0, 0);
            this.tlp_ViewLogFile.Margin             = new Padding(0);
            this.tlp_ViewLogFile.Name               = "tlp_ViewLogFile";
            this.tlp_ViewLogFile.RowCount           = 1;
            this.tlp_ViewLogFile.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_ViewLogFile.Size               = new System.Drawing.Size(348, 23);
            this.tlp_ViewLogFile.TabIndex           = 0;
            // 
            // l_Header
            // 
            this.l_Header.Anchor                    = AnchorStyles.Left;
            this.l_Header.AutoSize                  = true;
            this.l_Header.Location                  = new System.Drawing.Point(0, 5);
            this.l_Header.Margin                    = new Padding(0, 0, 8, 0);
            this.l_Header.Name                      = "l_Header";
            this.l_Header.Size                      = new System.Drawing.Size(104, 13);
            this.l_Header.TabIndex                  = 1;
            this.l_Header.Text                      = "Tilgængelige logfiler:";
            // 
            // b_View
            // 
            this.b_View.Anchor                      = AnchorStyles.Left;
            this.b_View.AutoSize                    = true;
            this.b_View.AutoSizeMode                = AutoSizeMode.GrowAndShrink;
            this.b_View.Location                    = new System.Drawing.Point(273, 0);
            this.b_View.Margin                      = new Padding(0);
            this.b_View.Name                        = "b_View";
            this.b_View.Padding                     = new Padding(10, 0, 10, 0);
            this.b_View.Size                        = new System.Drawing.Size(75, 23);
            this.b_View.TabIndex                    = 3;
            this.b_View.Text                        = "Vis logfil";
            this.b_View.UseVisualStyleBackColor     = true;
            this.b_View.Click                       += new EventHandler(this.UiOnViewLogFile);
            // 
            // cb_Available
            // 
            this.cb_Available.Anchor                = AnchorStyles.Left;
            this.cb_Available.DropDownStyle         = ComboBoxStyle.DropDownList;
            this.cb_Available.FormattingEnabled     = true;
            this.cb_Available.Location              = new System.Drawing.Point(112, 1);
            this.cb_Available.Margin                = new Padding(0, 0, 8, 0);
            this.cb_Available.Name                  = "cb_Available";
            this.cb_Available.Size                  = new System.Drawing.Size(153, 21);
            this.cb_Available.TabIndex              = 2;
            // 
            // ViewLogFile
            // 
            this.AutoScaleDimensions                = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode                      = AutoScaleMode.Font;
            this.Controls.Add(this.tlp_ViewLogFile);
            this.Name                               = "ViewLogFile";
            this.Size                               = new System.Drawing.Size(348, 23);
            this.tlp_ViewLogFile.ResumeLayout(false);
            this.tlp_ViewLogFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
