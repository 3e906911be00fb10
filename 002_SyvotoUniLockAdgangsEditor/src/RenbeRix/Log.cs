using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.TypeExtensions;
using static Syvoto.UniLock.Common.CommonClassLib.LogUtils;


namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// Base search dialog; subclasses override FillCombos, BindSearchCriterias and
    /// CollectSearchCriterias to fill, show and read their own fields.
    /// </summary>
    public class Log : UIBase
    {
        private WaitModalDialog m_WaitDialog;
        protected ULLogInfo m_LogInfo;
        protected ULWorkspace<UniLockObjectType> m_Workspace;
        private System.ComponentModel.IContainer components;

        #region Constructors +
        public Log()
        {
            InitializeComponent();
            LoadDefaultLogWindowSettings();

            SearchResult = SearchFormDialogResult.Cancel;
            m_Workspace = ULWorkspace<UniLockObjectType>.GetActiveWorkspace();
        }

        /// <summary>
        /// Only this constructor sets m_LogInfo; the Bind helpers and ShowSearchDlg dereference it,
        /// so the parameterless form cannot use them.
        /// </summary>
        public Log(ref ULLogInfo log) : this()
        {
            SearchResult = SearchFormDialogResult.Search;
            m_LogInfo = log;
        }  
 
        #endregion _Constructors

        public SearchFormDialogResult SearchResult { get; set; }
        public bool CombosDirty { get; set; }

        /// <summary>
        /// The result is reset to Cancel on every call, so only an OK close reports Search.
        /// </summary>
        public SearchFormDialogResult ShowSearchDlg(WaitModalDialog waitDialog = null)
        {
            m_WaitDialog = waitDialog;
            SearchResult = SearchFormDialogResult.Cancel;
            if (ShowDialog() == DialogResult.OK)
            {
                // The collector is stored rather than run now; ULLogInfo calls it later when the
                // settings are saved.
                m_LogInfo.CollectMethod = CollectSearchCriterias;
                SearchResult = SearchFormDialogResult.Search;
            }
            return SearchResult;
        }

        /// <summary>
        /// Populate screen items with data from the logsearch
        /// </summary>
        protected virtual void BindSearchCriterias()
        {
            // Default do nothing
        }
         
        /// <summary>
        /// runtime method to retrieve the selected user filter params
        /// </summary>
        /// <returns>UL_presencelist  array that corresponds to the selected users in the ULUsersSelector</returns>
        protected virtual List<LogSearchSetupParameter> CollectSearchCriterias()
        {
            // Reached whenever a subclass leaves this method unoverridden and a save runs.
            throw new NotImplementedException("All LogForm_Base classes must implement it's own CollectSearchCriterias method!");
        }


        /// <summary>
        /// Helper function to keep a trace of the store search params
        /// </summary>
        /// <param name="sp">the stored object</param>
        /// <param name="fieldKind">the logicale UI-object that param is kept in</param>
        protected virtual void TraceStorage(LogSearchSetupParameter sp, LogSearchFieldKind fieldKind)
        {
            Syvoto.SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceInformation("Log::TraceStorage  Store search param: {0}\t{1}", sp.LogParameterID, sp.Active);
        }

        protected virtual void FillCombos()
        {
            // No Work, override if fill combos is relevant for dialog
        }


        #region DataBinding -

        /// <summary>
        /// tow <see cref="LogSearchSetupParameter"/>  properties are set from the selected <see cref="ComboBox"/> value (the user has selected from the combo dropdown list)
        /// the key (ObjectID) is set to the  <see cref="LogSearchSetupParameter.Long1"/> and the <see cref="LogSearchSetupParameter.String1"/> is set to the select text (name of the obejct, ex. user
        /// </summary>
        /// <param name="cbx"></param>
        /// <param name="fieldkind">this is used for trace and logging output</param>
        /// <returns>a <see cref="LogSearchSetupParameter"/> that contains informatiion about the object selected (OID + ObjectName)</returns>
        protected virtual LogSearchSetupParameter CollectComboBoxValue(ComboBox cbx, LogSearchFieldKind fieldkind)
        {
            // Direct cast, so it throws when nothing is selected or items are not
            // KeyValuePair<long, string>; the overload with isActive handles an empty selection.
            var kvp = (KeyValuePair<long, string>)cbx.SelectedItem;
            return CreateSearchParameter(kvp.Value, kvp.Key, fieldkind, true, LogSearchFieldSystemType.Long);
        }

        protected virtual LogSearchSetupParameter CollectComboBoxValue(ComboBox cbx, LogSearchFieldKind fieldkind, bool isActive)
        {
            LogSearchSetupParameter retVal;
            if (cbx.SelectedItem != null)
            {
                var kvp = (KeyValuePair<long, string>) cbx.SelectedItem;
                retVal = CreateSearchParameter(kvp.Value, kvp.Key, fieldkind, isActive, LogSearchFieldSystemType.Long);
            }
            else
            {
                // Free text typed without picking an item is stored with object id 0.
                retVal = CreateSearchParameter(cbx.Text, 0, fieldkind, isActive, LogSearchFieldSystemType.Long);
            }
            return retVal;
        }

        protected KeyValuePair<long ?, string> CollectNameSearchValue(ComboBox cbx)
        {
            KeyValuePair<long?, string> retVal;
            var portal = cbx.Text;
            // Only an exact text match to an item yields an id; other text returns a null key with
            // the typed text.
            var idx = cbx.FindStringExact(portal);
            if (idx >= 0)
            {
                retVal = new KeyValuePair<long ?, string>(((KeyValuePair<long , string>)cbx.Items[idx]).Key , portal);
            }
            else
            {
                retVal = new KeyValuePair<long ?, string>(null, portal);
            }
            return retVal;
        }

        protected void InitSingleDateTimePicker(DateTimePicker dateTimePicker, DateTime dateTime, bool active)
        {
            // A value is only taken while the picker is checked, so it is checked first, then set,
            // then given the wanted state.
            dateTimePicker.Checked = true;
            dateTimePicker.Value = dateTime;
            dateTimePicker.Checked = active;
        }

        protected void InitDualDateTimePickers(ULDateTimePicker2 dateTimePickerA, DateTimePicker dateTimePickerB, DateTime dataTime, bool active)
        {
            dateTimePickerA.Checked = dateTimePickerB.Checked = true; // Ensure dates are set before dependency is built between the timepickers (as there are Min and Max dependencies)
            dateTimePickerA.Value = dateTimePickerB.Value = dataTime;
            dateTimePickerA.Checked = dateTimePickerB.Checked = active;
        }


        protected void BindComboBox(ComboBox comboBox, LogSearchFieldKind field)
        {
            var param = m_LogInfo.SearchParamaterList.GetLogParameter(field);
            if (param != null)
            {
                if (param.Long1.HasValue)
                {
                    // Selection works by value equality of the pair, so it succeeds only when the
                    // combo holds an item with the same id and the same name.
                    comboBox.SelectedItem = new KeyValuePair<long, string>(param.Long1.Value, param.String1);
                }
                else
                {
                    comboBox.Text = param.String1;
                }
            }
            else
            {
                // No stored parameter clears the text instead of keeping what the combo held.
                comboBox.Text = string.Empty;
            }

        }

        protected void BindSingleDateTimePicker(DateTimePicker dateTimePicker, LogSearchFieldKind field)
        {
            var param = m_LogInfo.SearchParamaterList.GetLogParameter(field);
            if (param != null)
            {
                // Without a stored date the picker keeps its current value and only its checked
                // state changes.
                if (param.Datetime1.HasValue)
                {
                    dateTimePicker.Checked = true; // Ensure dates are set before Active flag
                    dateTimePicker.Value = param.Datetime1.Value;
                }
                dateTimePicker.Checked = param.Active;
            }
        }

        protected void BindDualDateTimePickers(ULDateTimePicker2 dateTimePickerA, DateTimePicker dateTimePickerB, LogSearchFieldKind field)
        {
            var param = m_LogInfo.SearchParamaterList.GetLogParameter(field);
            if (param != null)
            {
                // Must be Checked .. otherwise nothing is set!
                if (param.Datetime1.HasValue)
                {
                    dateTimePickerA.Checked = dateTimePickerB.Checked = true; // Ensure dates are set before dependency is built between the timepickers (as there are Min and Max dependencies)
                    dateTimePickerA.Value = dateTimePickerB.Value = param.Datetime1.Value;
                }
                // Picker A follows Active, while picker B's checked state is stored in Long1,
                // where any non-zero value means checked.
                dateTimePickerA.Checked = param.Active;

                if (param.Long1.HasValue)
                {
                    dateTimePickerB.Checked = Convert.ToBoolean(param.Long1);
                }
            }
        }


        protected void BindCheckBox(CheckBox checkBox, LogSearchFieldKind field, bool alternativeParam = false)
        {
            var param = m_LogInfo.SearchParamaterList.GetLogParameter(field);
            if (param != null)
            {
                if (alternativeParam == false)
                {
                    checkBox.Checked = param.Active;
                }
                else
                {
                    // In the alternative mode the box follows Long1 as a flag and stays unchanged
                    // when Long1 is empty.
                    if (param.Long1.HasValue)
                    {
                        checkBox.Checked = Convert.ToBoolean(param.Long1);
                    }
                }
            }
        }

        #endregion _DataBinding

        /// <summary>
        /// Runs after InitializeComponent, so these settings override the designer's, including
        /// clearing the icon.
        /// </summary>
        private void LoadDefaultLogWindowSettings()
        {
            this.SuspendLayout();

            // 
            // LogForm_Base
            // 
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.ControlBox = true;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Icon = null;

            this.ResumeLayout();
        }

        /// <summary>
        /// Executed when dialog is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiOnShown(object sender, EventArgs e)
        {
            // Combos are refilled before binding, so the stored selections can find their items.
            if (CombosDirty) FillCombos();
            BindSearchCriterias();

            // It the waitmodalDialog is used, then close it here, so that user has a chance to see that we kont just thing about us self :-)
            if (m_WaitDialog != null)
            {
                m_WaitDialog.Close();
                m_WaitDialog = null;
            }
        }

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Log));
            this.SuspendLayout();
            // 
            // LogForm_Base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 321);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Log";
            this.Text = "LogForm_Base";
            this.Shown += new System.EventHandler(this.UiOnShown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
