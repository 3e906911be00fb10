using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.Common.UnilockControls.Exceptions
{
    /// <summary>
    /// Container for controls containing period start and end- times and dates
    /// </summary>
    public class ExceptionPeriodsPanel : FlowLayoutPanel, IExceptionPeriodsPanel
    {
        /// <summary>
        /// Gets/sets the maximum number of periods
        /// </summary>
        public int MaxNumberOfPeriods { get; set; }

        /// <summary>
        /// Working list of periods; rebuilt from the child controls by CollectValues, so it only
        /// reflects edits after that call.
        /// </summary>
        ExceptionPeriodsContainer m_ExceptionsList;
        /// <summary>
        /// Deep copies taken by SaveInitialState, so later edits to the working list do not alter
        /// the baseline used by HasObjectChanged.
        /// </summary>
        List<dbException> m_InitialExceptionsList;
        /// <summary>
        /// Stays null until SetSharedExceptions is called; a shared exception then fails to load.
        /// </summary>
        Dictionary<long, dbSharedExceptionPeriod> m_AllSharedExceptionPeriods;

        bool m_Active;
        bool m_Shared;

        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised when the panel changes size
        /// </summary>
        public event Action<ExceptionPeriodsPanel> Resized;

        /// <summary>
        /// Raised when an exception period was changed, added or removed
        /// </summary>
        public event Action ExceptionPeriodChanged;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ExceptionPeriodsPanel()
        {
            InitializeComponent();

            // Set before the container is built, because the container receives the limit at
            // construction; changing MaxNumberOfPeriods later does not resize the existing
            // container.
            MaxNumberOfPeriods = 4;
            m_ExceptionsList = new ExceptionPeriodsContainer(MaxNumberOfPeriods);
            m_InitialExceptionsList = new List<dbException>();

            m_Active = false;
            m_Shared = false;
        }

        #region ExceptionPeriodsPanel interface implementation
        /// <summary>
        /// Prepares the panel for adding exceptionperiods from the exception-object. 
        /// NOTICE! The call will clear all data in the control.
        /// This overload is distinctly written for the purpose of handling sharedexceptions, which needs separate initializing.
        /// </summary>
        /// <param name="fullException">timetableexception containing periods to add to panel</param>
        /// <returns>True if setup was completed successfully. 
        /// This method will return false if the exception is missing/errornous some SharedExceptionPeriods.
        /// This can only happen if the shared objects are missing/not initialized (ie. SetSharedExceptions()-method has not been called)</returns>
        public bool SetExceptionPeriods(TimetableException fullException)
        {
            bool success = false;
            if (fullException != null)
            {
                // A fresh container picks up the current MaxNumberOfPeriods.
                m_ExceptionsList = new ExceptionPeriodsContainer(MaxNumberOfPeriods);
                ClearExceptionPeriods();
                // A non-zero PeriodOid marks a shared period, whose rows come from the shared
                // dictionary rather than from the exception itself.
                if (fullException.PeriodOid != 0)
                {
                    dbSharedExceptionPeriod sharedException;
                    if (m_AllSharedExceptionPeriods != null && m_AllSharedExceptionPeriods.TryGetValue(fullException.PeriodOid, out sharedException))
                    {
                        // An empty shared period gets one blank row added to the shared object
                        // itself, so the panel always shows at least one editable row.
                        if (sharedException.ExceptionContainer.Count == 0)
                        {
                            dbException exception = new dbException();
                            sharedException.ExceptionContainer.Add(exception);
                        }
                        success = true;
                        SetExceptionPeriods(sharedException.ExceptionContainer.Elements);
                    }
                }
                else
                {
                    SetExceptionPeriods(fullException.ExceptionContainer.Elements);
                    success = true;
                }
            }

            // False when the argument is null or the shared id is unknown; the panel is then left
            // as it was, with no rows rebuilt.
            return success;
        }

        /// <summary>
        /// Prepares the panel for adding exceptionperiods from the exceptionlist. 
        /// NOTICE! The call will clear all data in the control.
        /// </summary>
        /// <param name="exceptions">list of periods to add to panel</param>
        public void SetExceptionPeriods(IEnumerable<dbException> exceptions)
        {
            ClearExceptionPeriods();
            foreach (var exception in exceptions)
            {
                // Stops at the first row that does not fit: rows past MaxNumberOfPeriods are
                // silently dropped, e.g. six periods load as the first four in input order, before
                // sorting.
                if (!AddPeriod(exception))
                    break;
            }
            SortExceptions();
            UpdateView();
            // Raised even on a plain load, so listeners see a change after every
            // SetExceptionPeriods call.
            exceptionPeriod_PeriodChanged();
        }

        /// <summary>
        /// Erase all exceptionperiods and add a new empty one.
        /// </summary>
        public void EraseException()
        {
            // Resets active and shared state, then leaves exactly one zero-length period dated
            // now; it does not raise ExceptionPeriodChanged.
            m_Active = false;
            m_Shared = false;
            m_ExceptionsList.Clear();

            var e = new dbException();
            var now = DateTime.Now;
            e.PeriodBegin = now;
            e.PeriodEnd = now;
            m_ExceptionsList.Add(e);
            SortExceptions();
            UpdateView();
        }

        /// <summary>
        /// Sets the control and all its child controls enabled status
        /// </summary>
        /// <param name="enabled">True to enable, False to disable</param>
        public void SetControlsEnableStatus(bool enabled)
        {
            this.Enabled = enabled;
        }

        /// <summary>
        /// Sets whether the control is active.
        /// </summary>
        public void SetActive(bool active)
        {
            m_Active = active;
        }

        /// <summary>
        /// Sets the controlstate to regular/shared.
        /// </summary>
        public void SetShared(bool shared)
        {
            m_Shared = shared;
        }

        /// <summary>
        /// Sets the enableState for timecontrols. This method assumes that SetActive() and SetShared() has been called and
        /// checks whether timecontrols should be enabled or not, based on these states.
        /// </summary>
        public void SetTimeEnableStatus()
        {
            foreach (var exceptionControl in GetAllExceptionControls())
            {
                exceptionControl.SetTimeEnableStatus(m_Active, m_Shared);
            }
        }

        /// <summary>
        /// Gets a list of all the local exceptions currently dislayed in this control.
        /// </summary>
        /// <returns>A list with the locals exceptions in the control</returns>
        public IEnumerable<dbException> GetExceptionPeriods()
        {
            // The controls hold the edited values, so they are gathered before sorting and
            // returning.
            CollectValues();
            SortExceptions();
            // The result is read from the child controls, which are in the order built at the last
            // UpdateView.
            return GetAllExceptionControls().Select(exception => exception.ToDBException()).ToList();
        }

        /// <summary>
        /// Checks that all periods have valid times/dates
        /// </summary>
        /// <returns>True if every period starts before it ends</returns>
        public bool HasValidTimes()
        {
            bool valid = true;
            foreach (var exception in GetAllExceptionControls())
            {
                // Start must be strictly before end, so a zero-length period, as created by
                // EraseException, is invalid.
                valid &= exception.FromDatetime < exception.ToDateTime;
                if (!valid) break;
            }
            return valid;
        }

        /// <summary>
        /// Saves all shared objects needed for the control to correctly represent shared exceptions 
        /// </summary>
        /// <param name="allSharedExceptions">All shared exception periods by id</param>
        public void SetSharedExceptions(Dictionary<long, dbSharedExceptionPeriod> allSharedExceptions)
        {
            m_AllSharedExceptionPeriods = allSharedExceptions;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Clears current Exception Controls and related data
        /// </summary>
        void ClearExceptionPeriods()
        {
            m_ExceptionsList.Clear();
        }

        /// <summary>
        /// Eventhandler for Added exceptionperiod from exceptionperraincontrol
        /// </summary>
        /// <param name="exceptionPeriod"></param>
        void ExceptionPeriodAdded(ITimedLocalException exceptionPeriod)
        {
            CollectValues();
            SortExceptions();
            // The new row is a default dbException; its dates are whatever that type defaults to.
            if (m_ExceptionsList.Count < MaxNumberOfPeriods)
            {
                AddPeriod(new dbException());
                UpdateView();
                exceptionPeriod_PeriodChanged();
            }
            else
            {
                // The user-facing text is Danish, like the rest of the UI strings.
                UMessageBox.Show(string.Format("Der kan maksimalt oprettes {0} perioder per undtagelse", MaxNumberOfPeriods),
                                  "For mange perioder",
                                  MessageBoxButtons.OK, MessageBoxIcon.Information, this);
            }
        }

        bool AddPeriod(dbException exception)
        {
            bool added = false;
            if (m_ExceptionsList.Count < MaxNumberOfPeriods)
            {
                m_ExceptionsList.Add(exception);
                added = true;
            }
            return added;
        }

        /// <summary>
        /// Eventhandler for Removed exceptionperiod from exceptionperraincontrol
        /// </summary>
        /// <param name="exception"></param>
        void ExceptionPeriodRemoved(TimedLocalException exception)
        {
            exception.PeriodAdded -= ExceptionPeriodAdded;
            exception.PeriodRemoved -= ExceptionPeriodRemoved;
            // Removal goes through a newly built dbException, so it depends on how the container
            // matches elements, not on object identity.
            m_ExceptionsList.Remove(exception.ToDBException());
            SortExceptions();
            UpdateView();
            exceptionPeriod_PeriodChanged();
        }

        void UpdateView()
        {
            // Disposing a child also removes it from Controls, so index 0 always holds the next
            // remaining control and the loop ends.
            while (Controls.Count > 0)
            {
                Controls[0].Dispose();            
            }
            Controls.Clear();

            foreach (var exception in m_ExceptionsList.Elements)
            {
                // Every row control is rebuilt from the list, so unsaved edits in the old controls
                // are lost unless CollectValues ran first.
                var exceptionControl = new TimedLocalException(exception);
                exceptionControl.PeriodAdded += ExceptionPeriodAdded;
                exceptionControl.PeriodRemoved += ExceptionPeriodRemoved;
                exceptionControl.PeriodChanged += exceptionPeriod_PeriodChanged;

                Controls.Add(exceptionControl);
            }

            SetEnableStateAddRemove();
            // Needs the new controls, so it must follow the rebuild; it uses the active and shared
            // flags as currently set.
            SetTimeEnableStatus();
            AdjustSize();
        }

        /// <summary>
        /// Sort the exceptionperiods in the panel, this is necessary to display them in chronological order.
        /// </summary>
        void SortExceptions()
        {
            // Sorted by start, then by end, so periods with equal starts keep a stable order; e.g.
            // 1-3 precedes 1-5.
            m_ExceptionsList.Elements = m_ExceptionsList.Elements.OrderBy(el => el.PeriodBegin).ThenBy(el => el.PeriodEnd).ToList();
        }

        /// <summary>
        /// Collects all values for states in the controls
        /// </summary>
        void CollectValues()
        {
            m_ExceptionsList = new ExceptionPeriodsContainer(MaxNumberOfPeriods);
            foreach (var exception in GetAllExceptionControls())
            {
                m_ExceptionsList.Add(exception.ToDBException());
            }
        }

        /// <summary>
        /// Adjust the size of the ExceptionPeriodPanel 
        /// </summary>
        void AdjustSize()
        {
            if (Resized != null)
            {
                Resized(this);
            }
        }
        
        void SetEnableStateAddRemove()
        {
            SetRemoveButtonsState();
            SetAddButtonState();
        }

        /// <summary>
        /// Sets the state (enable/disable) of the remove button in all timecontrols.
        /// </summary>
        void SetRemoveButtonsState()
        {
            var exceptionControls = GetAllExceptionControls().ToList();

            for (var i = 0; i < exceptionControls.Count(); i++)
            {
                // A single remaining row cannot be removed, so the panel never becomes empty
                // through the UI.
                exceptionControls[i].SetEnableStateRemoveButton(exceptionControls.Count > 1);
            }
        }

        /// <summary>
        /// Sets the state (visible/invisible) of the add button in all timecontrols, except for the last one
        /// </summary>
        void SetAddButtonState()
        {
            var exceptionControls = GetAllExceptionControls().ToList();

            for (var i = 0; i < exceptionControls.Count(); i++)
            {
                var exceptionControl = exceptionControls[i];
                // Only the last row shows an add button; this compares against the list count,
                // which matches the controls right after UpdateView.
                if (i == m_ExceptionsList.Count - 1)
                    exceptionControl.SetAddButtonVisible(true);
                else
                    exceptionControl.SetAddButtonVisible(false);
            }
        }

        /// <summary>
        /// Handler for ExceptionPeriodChanged event
        /// </summary>
        void exceptionPeriod_PeriodChanged()
        {
            if (ExceptionPeriodChanged != null)
            {
                ExceptionPeriodChanged();
            }
        }

        IEnumerable<TimedLocalException> GetAllExceptionControls()
        {
            // Copied with ToList, so callers can iterate while UpdateView disposes or replaces
            // controls.
            return Controls.OfType<TimedLocalException>().ToList();
        }
        #endregion

        #region IUnilockContainer interface implementation
        /// <summary>
        /// Saves the current state of the control, when this method is called the Changed flag is initialized i.e. is set to false
        /// </summary>
        public void SaveInitialState()
        {
            CollectValues();
            m_InitialExceptionsList = new List<dbException>();
            foreach (var period in m_ExceptionsList.Elements)
                m_InitialExceptionsList.Add(new dbException(period));
        }

        /// <summary>
        /// Checks whether or not the object (or its childs) have changed since last call to SaveInitialState()
        /// </summary>
        /// <returns>True if changed</returns>
        public bool HasObjectChanged()
        {
            CollectValues();
            // A different row count means changed; otherwise rows are compared in order by name,
            // begin and end only.
            bool changed = !(m_ExceptionsList.Count == m_InitialExceptionsList.Count);
            if (!changed)
            {
                for (int i = 0; i < m_ExceptionsList.Count; i++)
                {
                    changed |= m_ExceptionsList.Elements[i].PeriodName != m_InitialExceptionsList[i].PeriodName;
                    changed |= m_ExceptionsList.Elements[i].PeriodBegin != m_InitialExceptionsList[i].PeriodBegin;
                    changed |= m_ExceptionsList.Elements[i].PeriodEnd != m_InitialExceptionsList[i].PeriodEnd;

                    if (changed) break;
                }
            }
            return changed;
        }
        #endregion

        public PeriodStatus GetExceptionImageStatus()
        {
            // Collects and sorts the current values, then rates them against the current local
            // time.
            return PeriodStatusCalculator.Get(GetExceptionPeriods(), DateTime.Now);
        }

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

        void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ExceptionPeriodsPanel
            // 
            this.Name = "ExceptionPeriodsPanel";
            this.Size = new System.Drawing.Size(552, 24);
            this.ResumeLayout(false);
        }
    }
}
