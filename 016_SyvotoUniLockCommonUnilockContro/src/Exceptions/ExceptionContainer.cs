/*
 * Edits one timetable exception as a WinForms user control: an active flag, a choice between a
 * named exception and a shared period picked from a dropdown, a function picked from a second
 * dropdown, and a panel of period rows that handles the times. Callers fill the dropdowns with
 * InitFunctions and InitSharedExceptionPeriods, load a TimetableException with Populate, and then
 * call SaveInitialState so that HasObjectChanged has a snapshot to compare against. The checkbox
 * and dropdown handlers keep enabled and visible states in step. They also write the chosen shared
 * period's oid back into the loaded exception and push its periods to the panel again. Edits,
 * move-up and move-down clicks and jump clicks reach the owner through events.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.Properties;

#endregion

namespace Syvoto.UniLock.Common.UnilockControls.Exceptions
{
    public class ExceptionContainer : UserControl, IExceptionContainer
    {
        #region Constructor
        /// <summary>
        /// Defaults to room for four exception periods, the same limit the designer gives the
        /// panel.
        /// </summary>
        public ExceptionContainer() : this(4)
        {
        }
        
        public ExceptionContainer(Int32 maxNumberOfExceptions)
        {
            // Windows Forms UI
            InitializeComponent();

            // Init data           
            this.ExceptionNumber = 1;
            // Not stored here: the setter forwards the limit to the periods panel, so it must run
            // after InitializeComponent has created that panel.
            this.MaxNumberOfExceptions = maxNumberOfExceptions;

            // Init custom UI
            this.PeriodsContainer.Resized += UiOnPeriodsContainerResized;
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Raised after any edit: active state, name text, function choice, shared selection, or
        /// (once the control has loaded) a change inside the periods panel.
        /// </summary>
        public event Action ExceptionperiodChanged;

        
        /// <summary>
        /// Both move events pass this control itself, so the owner can find it in its own list and
        /// reorder it.
        /// </summary>
        public event Action<ExceptionContainer> MovePeriodDownClicked;
        public event Action<ExceptionContainer> MovePeriodUpClicked;

        /// <summary>
        /// Carries the oid of the selected shared period. It is raised only when a shared period is
        /// selected.
        /// </summary>
        public event Action<Int64> JumpButtonClicked;

        #endregion

        #region Properties

        [Category("Appearance"), Description("Number in bold left of control to show exception number"), DefaultValue(1)]
        public Byte ExceptionNumber
        {
            get { return this.m_ExceptionNumber; } 
            // Being a Byte, the number can only run from 0 to 255. Each set also rewrites the bold
            // label text.
            set 
            { 
                this.m_ExceptionNumber = value;
                this.lblExceptionNumber.Text = this.m_ExceptionNumber.ToString();
            }
        }


        [Category("Appearance"), Description("Max number of exceptions container can hold"), DefaultValue(4)]
        public Int32 MaxNumberOfExceptions
        { 
            // Read from and written to the periods panel, so this value and the panel's limit
            // cannot differ.
            get { return this.PeriodsContainer.MaxNumberOfPeriods; }
            set { this.PeriodsContainer.MaxNumberOfPeriods = value; } 
        }

        public Boolean IsSavable
        {
            get
            {
                // An active exception counts as savable as it stands. An inactive one counts only
                // when HasValidTimes passes, which is always true while shared is ticked.
                Boolean result = true;
                if (!this.IsActive)
                {
                    result = this.HasValidTimes();
                }
                return result;
            }
        }

        public Boolean IsActive { get { return this.cbExceptionActive.Checked ; } }

        public Boolean IsShared { get { return this.cbSharedException.Checked; } }

        public String ExceptionName { get { return this.tbDescription.Text; } }



        /// <summary>
        /// This is -1 when the dropdown is empty or nothing is selected. GetSelectedIndex handles
        /// both cases.
        /// </summary>
        public Int32 SelectedSharedIndex { get { return this.GetSelectedIndex(this.dropSharedException); } }

        public ComboBoxItemOid SelectedSharedElement
        {
            get
            {
                ComboBoxItemOid result = null;
                // The cast is safe here because InitSharedExceptionPeriods fills this dropdown
                // only with ComboBoxItemOid items.
                if (this.SelectedSharedIndex >= 0)
                {
                   result = (ComboBoxItemOid) this.dropSharedException.SelectedItem;
                }
                return result; 
            }
        } 

        public IExceptionFunction SelectedFunction
        {
            get
            {
                // With no function selected, the caller gets DefaultFunction, which may itself be
                // null if it was never set.
                if (this.dropFunction.SelectedIndex < 0)
                {
                    return this.DefaultFunction;
                }
                return ((ComboBoxItemExceptionFunction)this.dropFunction.SelectedItem).Data; 
            }
        }

        public IExceptionFunction DefaultFunction
        {
                get { return this.m_DefaultFunction; }
                set 
                { 
                    this.m_DefaultFunction = value;
                    // The index is worked out against whatever dropFunction holds now. If the
                    // default is set before InitFunctions, it comes out -1 until InitFunctions
                    // computes it again.
                    this.m_DefaultFunctionIndex = this.GetIndexFromExceptionFunction(this.dropFunction, this.m_DefaultFunction);
                }
        }

        #endregion

        #region Public interface

        public void SetMoveUpButtonVisibility(Boolean visible)
        {
            this.btnMoveUp.Visible = visible;
        }

        public void SetMoveDownButtonVisibility(Boolean visible)
        {
            this.btnMoveDown.Visible = visible;
        }

        public void SetStatusImage(Image statusImage)
        {
            this.pbStatus.Image = statusImage;
        }

        public void SetStatusImageVisible(Boolean visible)
        {
            this.pbStatus.Visible = visible;
        }

        public void InitSharedExceptionPeriods(Dictionary<Int64, dbSharedExceptionPeriod> exceptionPeriods)
        {
            // The selection is kept by position, not by oid. If the old index was 2 and the new
            // list has two items, SetSelectedIndex falls back to index 0. An old -1 stays cleared.
            Int32 selectedIndex = this.GetSelectedIndex(this.dropSharedException);

            // The panel gets the dictionary before the dropdown is rebuilt, because restoring the
            // selection below can raise SelectedIndexChanged, and that handler pushes periods into
            // the same panel.
            this.PeriodsContainer.SetSharedExceptions(exceptionPeriods);

            this.dropSharedException.Items.Clear(); 
            foreach (var periodContainer in exceptionPeriods)
            {
                this.dropSharedException.Items.Add(new ComboBoxItemOid(periodContainer.Key, periodContainer.Value.ObjectName ));
            }

            this.SetSelectedIndex(this.dropSharedException, selectedIndex);
        }

        public void InitFunctions(List<ComboBoxItemExceptionFunction> functions, Boolean persistSelection = false)
        {
            IExceptionFunction tempFunction = null;
            if (persistSelection)
            {
                // This is read before the list is cleared, since SelectedFunction reads the
                // current item. With nothing selected it gives DefaultFunction instead.
                tempFunction = this.SelectedFunction;
            }

            this.dropFunction.Items.Clear();
            // AddRange takes an object array, hence the cast to Object.
            this.dropFunction.Items.AddRange(functions.Cast<Object>().ToArray());
            // Item positions may have moved, so the default function's index is computed again for
            // the new list.
            this.m_DefaultFunctionIndex = this.GetIndexFromExceptionFunction(this.dropFunction, this.DefaultFunction);

            if (persistSelection && tempFunction != null)
            {
                // The old choice is matched again by IsSame rather than by position. If it is no
                // longer listed, the selection falls back to the default function's index.
                this.SetSelectedItemFromExceptionFunction(this.dropFunction, tempFunction, m_DefaultFunctionIndex);
            }
        }

        public  void SaveInitialState()
        {
            // These two snapshots are what HasObjectChanged compares against. m_InitialSharedIndex
            // is also the index the shared dropdown returns to when the shared box is unticked.
            this.m_InitialFunctionIndex = this.GetSelectedIndex(this.dropFunction);
            this.m_InitialSharedIndex   = this.GetSelectedIndex(this.dropSharedException);

            this.PeriodsContainer.SaveInitialState();
        }


        public Boolean Populate(TimetableException fullException)
        {
            Boolean result = true;
            try
            {
                // This must be stored before the checkboxes are set below, because setting
                // cbExceptionActive can raise CheckedChanged, and UiOnActiveChanged reads the
                // function from this object.
                this.m_FullException = fullException;
                // An exception with no period rows gets one row that begins and ends at the
                // current time, so the panel always has a row to show. This changes the caller's
                // object.
                if (!this.m_FullException.ExceptionContainer.Elements.Any())
                {
                    dbException tempException  = new dbException();
                    DateTime shortCurrentTime = DateTime.Now;
                    tempException.PeriodBegin = shortCurrentTime;
                    tempException.PeriodEnd   = shortCurrentTime;

                    this.m_FullException.ExceptionContainer.Add(tempException);
                }
                
                this.tbDescription.Text = this.m_FullException.Name;
                this.cbExceptionActive.Checked = this.m_FullException.Active;
                // A PeriodOid of 0 means the exception is not shared.
                this.cbSharedException.Checked = (this.m_FullException.PeriodOid != 0);
                this.SetSelectedItemFromOid(this.dropSharedException, this.m_FullException.PeriodOid, -1);
                // Setting Checked in code does not raise Click, so the shared-click handler is
                // called directly. This applies the shared state to the panel and the loaded
                // periods.
                this.UiOnSharedExceptionClick(null, EventArgs.Empty);

                this.SetSelectedItemFromExceptionFunction(this.dropFunction, this.m_FullException.Function, this.m_DefaultFunctionIndex );
                // Applied a second time because the click handler above may have moved the shared
                // dropdown to m_InitialSharedIndex or to index 0.
                this.SetSelectedItemFromOid(this.dropSharedException, this.m_FullException.PeriodOid, -1);
            }
            catch 
            {
                // Any exception thrown while loading, including from a null argument, is caught
                // and reported only as a false result.
                result = false;
            }

            return result;
        }

        public Boolean HasObjectChanged()
        {
            Boolean hasChanged = false;
            
            // The dropdowns are compared by position against the SaveInitialState snapshot. The
            // checkboxes are compared against the loaded exception, so Populate must have run
            // first.
            hasChanged |= !(this.m_InitialFunctionIndex == this.GetSelectedIndex(this.dropFunction));
            hasChanged |= !(this.m_InitialSharedIndex == this.GetSelectedIndex(this.dropSharedException));
            hasChanged |= !(this.m_FullException.Active == this.IsActive);
            hasChanged |= !(this.m_FullException.IsShared == this.IsShared);
            // While shared, the name text and period rows are hidden, so they are left out of the
            // comparison.
            if (!this.IsShared)
            {
                hasChanged |= !this.tbDescription.Text.Equals(this.m_FullException.Name);
                hasChanged |= this.PeriodsContainer.HasObjectChanged();
            }
            return hasChanged;
        }


        public Boolean HasValidTimes()
        {
            Boolean result = true;
            // A shared exception takes its times from the shared period, so only a non-shared one
            // asks the panel to check its rows.
            if (!this.IsShared)
            {
                result = this.PeriodsContainer.HasValidTimes();
            }
            return result;
        }

        public PeriodStatus GetExceptionImageStatus()
        {
            return this.PeriodsContainer.GetExceptionImageStatus();
        }


        public IEnumerable<dbException> GetExceptionPeriods()
        {
            return this.PeriodsContainer.GetExceptionPeriods();
        }

        #endregion

        #region UI business logic

        private void UiOnPeriodsContainerResized(ExceptionPeriodsPanel container)
        {
            // The panel is a child of gbFrame, so its Bottom is measured inside the frame. With
            // the frame at Top 1 and the panel reaching Bottom 116, the frame and this control
            // both become 117 high.
            this.gbFrame.Height = gbFrame.Top + container.Bottom;
            this.Height = this.gbFrame.Height;
        
        }

	    private void UiOnActiveChanged(object sender, EventArgs e)
        {
            this.SetControlsEnableStatus();
            this.PeriodsContainer.SetActive(this.IsActive);

            // When the exception is switched off, the function dropdown goes back to the loaded
            // exception's function, or to the default index if that function is not listed.
            if (!this.IsActive)
            {
                this.SetSelectedItemFromExceptionFunction(this.dropFunction, this.m_FullException.Function, this.m_DefaultFunctionIndex);
            }
            else if ( (this.GetSelectedIndex(this.dropFunction) < 0) && this.dropFunction.Items.Count > 0)
            {
                this.SetSelectedIndex(this.dropFunction, this.m_DefaultFunctionIndex);
            }
            // The periods panel is told about the active state before its time fields are enabled
            // again, and the owner is told about the change in between.
            this.PeriodsContainer_ExceptionPeriodChanged();
            this.PeriodsContainer.SetTimeEnableStatus();
        }

        /// <summary>
        /// Wired to Click, not CheckedChanged, so only a user click runs it. Populate calls it
        /// directly, and UiOnEraseClick does not call it.
        /// </summary>
        private void UiOnSharedExceptionClick(object sender, EventArgs e)
        {
            if (!this.cbSharedException.Checked)
            {
                // Unticking shared puts the dropdown back at the index saved by SaveInitialState,
                // which is 0 before the first save.
                this.SetSelectedIndex(this.dropSharedException, this.m_InitialSharedIndex);
            }
            else if (this.GetSelectedIndex(this.dropSharedException) <= 0)
            {
                this.SetSelectedIndex(this.dropSharedException, 0);
            }
            this.PeriodsContainer.SetShared(this.IsShared);
            this.UiOnSharedExceptionSelectionChanged(null, System.EventArgs.Empty);
        }

        private void UiOnTableJumpClick(Object sender, EventArgs eventArgs)
        {
            if (this.JumpButtonClicked != null && this.SelectedSharedElement != null)
            {
                this.JumpButtonClicked(this.SelectedSharedElement.Data);
            }
        }


        private void UiOnEraseClick(Object sender, EventArgs eventArgs)
        {
            // Unticking active raises UiOnActiveChanged, which restores the loaded function. The
            // call to SetSelectedIndex below then replaces that with the default.
            this.cbSharedException.Checked = false;
            this.cbExceptionActive.Checked = false;
            this.tbDescription.Text = string.Empty;

            // An index of -1 always clears the selection, because any item count is greater than
            // -1. This raises the selection handler, which sets PeriodOid to 0 now that shared is
            // unticked.
            this.SetSelectedIndex(this.dropSharedException, -1);
            this.SetSelectedIndex(dropFunction, m_DefaultFunctionIndex);

            this.PeriodsContainer.EraseException();
        }

        private void UiOnExceptionContainerLoad(object sender, EventArgs e)
        {
            // The panel's event is hooked on Load rather than in the constructor, so edits in the
            // panel before the control first loads are not forwarded.
            this.PeriodsContainer.ExceptionPeriodChanged += this.PeriodsContainer_ExceptionPeriodChanged;
        }

        private void UiOnDescriptionChanged(object sender, EventArgs e)
        {
            this.PeriodsContainer_ExceptionPeriodChanged();
        }

        private void UiOnSharedExceptionSelectionChanged(Object sender, EventArgs e)
        {
            // This guards against the event firing while the dropdowns are filled before Populate
            // has supplied an exception.
            if (this.m_FullException != null)
            {
                if (!this.IsShared)
                {
                    this.m_FullException.PeriodOid = 0;
                }
                else if (this.SelectedSharedElement != null)
                {
                    this.m_FullException.PeriodOid = this.SelectedSharedElement.Data;
                }
                // The panel is refilled from the exception after PeriodOid is written, so a newly
                // chosen shared period shows its own rows.
                this.SetExceptionPeriods();
            }
            this.PeriodsContainer_ExceptionPeriodChanged();
            this.PeriodsContainer.SetTimeEnableStatus();
            this.SetControlsEnableStatus();
        }

        private void UiOnFunctionSelectionChanged(Object sender, EventArgs e)
        {
            this.PeriodsContainer_ExceptionPeriodChanged();
        }

        private void UiOnMoveUpClick(Object sender, EventArgs e)
        {
            if (this.MovePeriodUpClicked != null)
            {
                this.MovePeriodUpClicked(this);
            }
        }

        private void UiOnMoveDownClick(Object sender, EventArgs e)
        {
            if (this.MovePeriodDownClicked != null)
            {
                this.MovePeriodDownClicked(this);
            }
        }
        /// <summary>
        /// Set the active status on several controls
        /// </summary>
        private void SetControlsEnableStatus()
        {
            this.lblFrom.Enabled = this.IsActive;
            this.lblTo.Enabled = this.IsActive;
            this.lblPeriodDescription.Enabled = this.IsActive;
            
            this.cbSharedException.Enabled = this.IsActive;
            this.lblFunction.Enabled = this.IsActive;
            this.dropFunction.Enabled = this.IsActive;

            // logic behind shared exception checkbox solves indirectly the dependency on SetShared()
            this.dropSharedException.Enabled = this.IsActive; 

            // logic behind shared exception checkbox solves indirectly the dependency on SetShared()
            this.lblExceptionName.Visible = !this.IsShared;
            this.lblExceptionName.Enabled = this.IsActive;
            this.lblSharedPeriodName.Visible = this.IsShared;
            this.lblSharedPeriodName.Enabled = this.IsActive;
            this.tbDescription.Visible = !this.IsShared;
            this.tbDescription.Enabled = this.IsActive;

            // Period rows can only be edited while the exception is active and not shared.
            this.PeriodsContainer.SetControlsEnableStatus(this.IsActive && !this.IsShared);

            this.btnTableJump.Visible = this.IsShared;
            this.btnTableJump.Enabled = this.IsActive;
            this.btnErase.Enabled = this.IsActive;
            this.dropSharedException.Visible = this.IsShared;

        }

        private Int32 GetSelectedIndex(ComboBox comboBox)
        {
            Int32 result = -1;
            // Returns -1 both for an empty list and for a list with nothing selected.
            if (comboBox.Items.Count > 0 && comboBox.SelectedIndex >= 0)
            {
                result = comboBox.SelectedIndex;
            }

            return result;
        }

        private void SetSelectedIndex(ComboBox comboBox, Int32 index)
        {
            // With 3 items, index 1 selects item 1, index 5 selects item 0 and index -1 clears the
            // selection. With no items, any index of 0 or more changes nothing.
            if (comboBox.Items.Count > index)
            {
                comboBox.SelectedIndex = index; 
            }
            else if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        private void SetSelectedItemFromOid(ComboBox comboBox, Int64 oid, Int32 defaultIndex)
        {

            // The first item whose oid matches wins. With no match the default index is used, and
            // callers pass -1, which clears the selection.
            ComboBoxItemOid item = this.GetItemFromOid(comboBox, oid);
            if (item != null)
            {
                comboBox.SelectedItem = item;
            }
            else
            {
                this.SetSelectedIndex(comboBox, defaultIndex);
            }

        }

        private void SetSelectedItemFromExceptionFunction(ComboBox comboBox, IExceptionFunction exceptionFunction, Int32 defaultIndex)
        {
            ComboBoxItemExceptionFunction item = this.GetItemFromExceptionFunction(comboBox, exceptionFunction);
            if (item != null)
            {
                comboBox.SelectedItem = item;
            }
            else
            {
                this.SetSelectedIndex(comboBox, defaultIndex);
            }
        }

        private ComboBoxItemOid GetItemFromOid(ComboBox comboBox, Int64 oid)
        {
            // Every item must be a ComboBoxItemOid, because Cast throws on any other item type.
            return  comboBox.Items.Cast<ComboBoxItemOid>().FirstOrDefault(f => f.Data == oid);
        }

        private ComboBoxItemExceptionFunction GetItemFromExceptionFunction(ComboBox comboBox, IExceptionFunction exceptionFunction)
        {
            // Matching uses IsSame on each item's function, and the first match is returned, or
            // null if none matches.
            return comboBox.Items.Cast<ComboBoxItemExceptionFunction>().FirstOrDefault(f => f.Data.IsSame(exceptionFunction)); 
        }

        /// <summary>
        /// Returns the item's position in the list, or -1 when no item matches.
        /// </summary>
        private Int32 GetIndexFromExceptionFunction(ComboBox comboBox, IExceptionFunction exceptionFunction)
        {
            ComboBoxItemExceptionFunction item = this.GetItemFromExceptionFunction(comboBox, this.DefaultFunction);
            if (item == null)
            { 
                return -1; 
            }

            return comboBox.Items.IndexOf(item);
        }

        private void SetExceptionPeriods()
        {
            this.PeriodsContainer.SetExceptionPeriods(this.m_FullException);
        }

        private void PeriodsContainer_ExceptionPeriodChanged()
        {
            // The null-conditional call makes raising the event with no subscribers do nothing.
            this.ExceptionperiodChanged?.Invoke();
        }

        #endregion

        #region Member variables

        private Byte m_ExceptionNumber;

        /// <summary>
        /// Both snapshot indices stay 0 until SaveInitialState runs.
        /// </summary>
        private Int32 m_InitialFunctionIndex;
        private Int32 m_InitialSharedIndex;

        /// <summary>
        /// This is the loaded exception, and the control edits it in place: Populate may add a
        /// period row, and the shared selection handler rewrites its PeriodOid.
        /// </summary>
        private TimetableException m_FullException; 

        private IExceptionFunction m_DefaultFunction;
        /// <summary>
        /// This is the position of DefaultFunction in dropFunction, or -1. It is recomputed when
        /// DefaultFunction is set and whenever InitFunctions refills the list.
        /// </summary>
        private Int32 m_DefaultFunctionIndex;

        #endregion

        #region Designer code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose, not from
            // a finalizer.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionContainer));
			this.gbFrame = new System.Windows.Forms.GroupBox();
			this.PeriodsContainer = new Syvoto.UniLock.Common.UnilockControls.Exceptions.ExceptionPeriodsPanel();
			this.lblPeriodDescription = new System.Windows.Forms.Label();
			this.lblExceptionName = new System.Windows.Forms.Label();
			this.lblSharedPeriodName = new System.Windows.Forms.Label();
			this.lblTo = new System.Windows.Forms.Label();
			this.lblFrom = new System.Windows.Forms.Label();
			this.lblFunction = new System.Windows.Forms.Label();
			this.tbDescription = new System.Windows.Forms.TextBox();
			this.dropSharedException = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox();
			this.dropFunction = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox();
			this.cbExceptionActive = new System.Windows.Forms.CheckBox();
			this.cbSharedException = new System.Windows.Forms.CheckBox();
			this.pbStatus = new System.Windows.Forms.PictureBox();
			this.btnTableJump = new System.Windows.Forms.Button();
			this.btnErase = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.lblExceptionNumber = new System.Windows.Forms.Label();
			this.gbFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// gbFrame
			// 
			this.gbFrame.BackColor = System.Drawing.Color.Transparent;
			this.gbFrame.Controls.Add(this.PeriodsContainer);
			this.gbFrame.Controls.Add(this.lblPeriodDescription);
			this.gbFrame.Controls.Add(this.lblExceptionName);
			this.gbFrame.Controls.Add(this.lblSharedPeriodName);
			this.gbFrame.Controls.Add(this.lblTo);
			this.gbFrame.Controls.Add(this.lblFrom);
			this.gbFrame.Controls.Add(this.lblFunction);
			this.gbFrame.Controls.Add(this.tbDescription);
			this.gbFrame.Controls.Add(this.dropSharedException);
			this.gbFrame.Controls.Add(this.dropFunction);
			this.gbFrame.Controls.Add(this.cbExceptionActive);
			this.gbFrame.Controls.Add(this.cbSharedException);
			this.gbFrame.Controls.Add(this.pbStatus);
			this.gbFrame.Controls.Add(this.btnTableJump);
			this.gbFrame.Controls.Add(this.btnErase);
			this.gbFrame.Location = new System.Drawing.Point(23, 1);
			this.gbFrame.Name = "gbFrame";
			this.gbFrame.Size = new System.Drawing.Size(556, 124);
			this.gbFrame.TabIndex = 0;
			this.gbFrame.TabStop = false;
			this.gbFrame.Text = "                 ";
			// 
			// PeriodsContainer
			// 
			this.PeriodsContainer.AutoSize = true;
			this.PeriodsContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.PeriodsContainer.Location = new System.Drawing.Point(6, 86);
			this.PeriodsContainer.MaximumSize = new System.Drawing.Size(600, 500);
			this.PeriodsContainer.MaxNumberOfPeriods = 4;
			this.PeriodsContainer.Name = "PeriodsContainer";
			this.PeriodsContainer.Size = new System.Drawing.Size(0, 0);
			this.PeriodsContainer.TabIndex = 11;
			// 
			// lblPeriodDescription
			// 
			this.lblPeriodDescription.AutoSize = true;
			this.lblPeriodDescription.Location = new System.Drawing.Point(286, 74);
			this.lblPeriodDescription.Name = "lblPeriodDescription";
			this.lblPeriodDescription.Size = new System.Drawing.Size(64, 13);
			this.lblPeriodDescription.TabIndex = 13;
			this.lblPeriodDescription.Text = "Beskrivelse:";
			this.lblPeriodDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblExceptionName
			// 
			this.lblExceptionName.AutoSize = true;
			this.lblExceptionName.Enabled = false;
			this.lblExceptionName.Location = new System.Drawing.Point(245, 19);
			this.lblExceptionName.Name = "lblExceptionName";
			this.lblExceptionName.Size = new System.Drawing.Size(36, 13);
			this.lblExceptionName.TabIndex = 3;
			this.lblExceptionName.Text = "Navn:";
			this.lblExceptionName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSharedPeriodName
			// 
			this.lblSharedPeriodName.AutoSize = true;
			this.lblSharedPeriodName.Enabled = false;
			this.lblSharedPeriodName.Location = new System.Drawing.Point(235, 19);
			this.lblSharedPeriodName.Name = "lblSharedPeriodName";
			this.lblSharedPeriodName.Size = new System.Drawing.Size(46, 13);
			this.lblSharedPeriodName.TabIndex = 2;
			this.lblSharedPeriodName.Text = "Periode:";
			this.lblSharedPeriodName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTo
			// 
			this.lblTo.AutoSize = true;
			this.lblTo.Location = new System.Drawing.Point(146, 73);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(21, 13);
			this.lblTo.TabIndex = 12;
			this.lblTo.Text = "Til:";
			this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFrom
			// 
			this.lblFrom.AutoSize = true;
			this.lblFrom.Location = new System.Drawing.Point(9, 72);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(25, 13);
			this.lblFrom.TabIndex = 10;
			this.lblFrom.Text = "Fra:";
			// 
			// lblFunction
			// 
			this.lblFunction.AutoSize = true;
			this.lblFunction.Enabled = false;
			this.lblFunction.Location = new System.Drawing.Point(49, 48);
			this.lblFunction.Name = "lblFunction";
			this.lblFunction.Size = new System.Drawing.Size(51, 13);
			this.lblFunction.TabIndex = 8;
			this.lblFunction.Text = "Funktion:";
			// 
			// tbDescription
			// 
			this.tbDescription.Enabled = false;
			this.tbDescription.Location = new System.Drawing.Point(287, 16);
			this.tbDescription.MaxLength = 50;
			this.tbDescription.Name = "tbDescription";
			this.tbDescription.Size = new System.Drawing.Size(192, 20);
			this.tbDescription.TabIndex = 5;
			this.tbDescription.TextChanged += new System.EventHandler(this.UiOnDescriptionChanged);
			// 
			// dropSharedException
			// 
			this.dropSharedException.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dropSharedException.FormattingEnabled = true;
			this.dropSharedException.Location = new System.Drawing.Point(287, 16);
			this.dropSharedException.Name = "dropSharedException";
			this.dropSharedException.Size = new System.Drawing.Size(192, 21);
			this.dropSharedException.TabIndex = 4;
			this.dropSharedException.SelectedIndexChanged += new System.EventHandler(this.UiOnSharedExceptionSelectionChanged);
			// 
			// dropFunction
			// 
			this.dropFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dropFunction.Enabled = false;
			this.dropFunction.FormattingEnabled = true;
			this.dropFunction.Location = new System.Drawing.Point(107, 45);
			this.dropFunction.MaxDropDownItems = 30;
			this.dropFunction.Name = "dropFunction";
			this.dropFunction.Size = new System.Drawing.Size(437, 21);
			this.dropFunction.TabIndex = 9;
			this.dropFunction.SelectedIndexChanged += new System.EventHandler(this.UiOnFunctionSelectionChanged);
			// 
			// cbExceptionActive
			// 
			this.cbExceptionActive.AutoSize = true;
			this.cbExceptionActive.Location = new System.Drawing.Point(10, 0);
			this.cbExceptionActive.Name = "cbExceptionActive";
			this.cbExceptionActive.Size = new System.Drawing.Size(50, 17);
			this.cbExceptionActive.TabIndex = 0;
			this.cbExceptionActive.Tag = "A1";
			this.cbExceptionActive.Text = "Aktiv";
			this.cbExceptionActive.UseVisualStyleBackColor = true;
			this.cbExceptionActive.CheckedChanged += new System.EventHandler(this.UiOnActiveChanged);
			// 
			// cbSharedException
			// 
			this.cbSharedException.AutoSize = true;
			this.cbSharedException.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbSharedException.Enabled = false;
			this.cbSharedException.Location = new System.Drawing.Point(49, 19);
			this.cbSharedException.Name = "cbSharedException";
			this.cbSharedException.Size = new System.Drawing.Size(140, 17);
			this.cbSharedException.TabIndex = 1;
			this.cbSharedException.Text = "Delt undtagelsesperiode";
			this.cbSharedException.UseVisualStyleBackColor = true;
			this.cbSharedException.Click += new System.EventHandler(this.UiOnSharedExceptionClick);
			// 
			// pbStatus
			// 
			this.pbStatus.Location = new System.Drawing.Point(11, 28);
			this.pbStatus.Name = "pbStatus";
			this.pbStatus.Size = new System.Drawing.Size(32, 29);
			this.pbStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbStatus.TabIndex = 1;
			this.pbStatus.TabStop = false;
			// 
			// btnTableJump
			// 
			this.btnTableJump.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnTableJump.Image = ((System.Drawing.Image)(resources.GetObject("btnTableJump.Image")));
			this.btnTableJump.Location = new System.Drawing.Point(484, 15);
			this.btnTableJump.Name = "btnTableJump";
			this.btnTableJump.Size = new System.Drawing.Size(24, 24);
			this.btnTableJump.TabIndex = 6;
			this.btnTableJump.UseVisualStyleBackColor = true;
			this.btnTableJump.Visible = false;
			this.btnTableJump.Click += new System.EventHandler(this.UiOnTableJumpClick);
			// 
			// btnErase
			// 
			this.btnErase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnErase.Image = ((System.Drawing.Image)(resources.GetObject("btnErase.Image")));
			this.btnErase.Location = new System.Drawing.Point(520, 15);
			this.btnErase.Name = "btnErase";
			this.btnErase.Size = new System.Drawing.Size(24, 24);
			this.btnErase.TabIndex = 7;
			this.btnErase.UseVisualStyleBackColor = true;
			this.btnErase.Click += new System.EventHandler(this.UiOnEraseClick);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnMoveDown.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.Blue_Arrow_Down_16_n_p;
			this.btnMoveDown.Location = new System.Drawing.Point(585, 30);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(24, 24);
			this.btnMoveDown.TabIndex = 2;
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.UiOnMoveDownClick);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
			this.btnMoveUp.Location = new System.Drawing.Point(585, 7);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(24, 24);
			this.btnMoveUp.TabIndex = 1;
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.UiOnMoveUpClick);
			// 
			// lblExceptionNumber
			// 
			this.lblExceptionNumber.AutoSize = true;
			this.lblExceptionNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblExceptionNumber.Location = new System.Drawing.Point(3, 30);
			this.lblExceptionNumber.Name = "lblExceptionNumber";
			this.lblExceptionNumber.Size = new System.Drawing.Size(14, 13);
			this.lblExceptionNumber.TabIndex = 3;
			this.lblExceptionNumber.Text = "1";
			// 
			// ExceptionContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.lblExceptionNumber);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.gbFrame);
			this.Name = "ExceptionContainer";
			this.Size = new System.Drawing.Size(612, 128);
			this.Load += new System.EventHandler(this.UiOnExceptionContainerLoad);
			this.gbFrame.ResumeLayout(false);
			this.gbFrame.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbStatus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        #region Member UI elements

        protected System.Windows.Forms.GroupBox gbFrame;
        private System.Windows.Forms.Label lblPeriodDescription;
        private System.Windows.Forms.Label lblExceptionName;
        private System.Windows.Forms.Label lblSharedPeriodName;
        private System.Windows.Forms.Label lblTo;
        protected System.Windows.Forms.Label lblFrom;
        protected System.Windows.Forms.Label lblFunction;
        /// <summary>
        /// This text box and dropSharedException are placed at the same position, and only one of
        /// them is visible at a time.
        /// </summary>
        protected System.Windows.Forms.TextBox tbDescription;
        protected UniLockComboBox dropSharedException;
        protected UniLockComboBox dropFunction;

        protected System.Windows.Forms.CheckBox cbExceptionActive;
        protected System.Windows.Forms.CheckBox cbSharedException;
        protected System.Windows.Forms.PictureBox pbStatus;
        protected System.Windows.Forms.Button btnTableJump;
        protected System.Windows.Forms.Button btnErase;
        protected System.Windows.Forms.Button btnMoveDown;
        protected System.Windows.Forms.Button btnMoveUp;
        protected System.Windows.Forms.Label lblExceptionNumber;

        /// <summary>
        /// Holds the period rows. Time checks, change tracking for the rows, status images and the
        /// returned dbException list all come from it.
        /// </summary>
        private ExceptionPeriodsPanel PeriodsContainer;

        #endregion

        #endregion

    }
}
