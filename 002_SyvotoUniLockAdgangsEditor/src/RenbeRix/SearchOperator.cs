/*
 * A modal Windows Forms dialog that collects criteria for searching the operator log and restores
 * the criteria from an earlier search. It shows a from/to date-and-time range, a standalone
 * operator selector, and twelve checkbox/combobox pairs plus three plain checkboxes, one for each
 * kind of logged change. The constructor builds the controls and sets CombosDirty. FillCombos
 * loads persisted object lists into the combos and clears the flag. BindSearchCriterias applies
 * defaults and then any saved parameters from m_LogInfo. OnSearch validates the input before
 * closing with OK, and CollectSearchCriterias turns the control state into a list of
 * LogSearchSetupParameter keyed by LogSearchFieldKind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// Subclass of the shared Log search dialog that overrides its binding, collecting and
    /// combo-filling hooks for the operator log.
    /// </summary>
    public class SearchOperator : Log
    {
        /// <summary>
        /// The log info is passed by reference to the base class. CombosDirty starts as true so the
        /// combos count as unfilled until FillCombos completes and sets it back to false.
        /// </summary>
        public SearchOperator(ref ULLogInfo loginfo) : base(ref loginfo)
        {
            this.InitializeComponent();
            this.CombosDirty = true;
        }

        #region overrides

        /// <summary>
        /// Restores the form in two layers. Defaults are written first, and saved parameters then
        /// overwrite them only when the log info says it has parameters for this window. Restored
        /// combo selections depend on the combos already being bound, because SelectedValue is
        /// matched against the bound items.
        /// </summary>
        protected override void BindSearchCriterias()
        {
            var to = DateTime.Now;

            // The default range runs from the start of the day five days ago to the end of today.
            // For example, at 14:30 on the 10th the range is the 5th at start of day through the
            // 10th at end of day.
            this.InitDualDateTimePickers(this.dtFromDate, this.dtFromDateTime, to.AddDays(-5).SetTimeToStartOfDay(), false);
            this.InitDualDateTimePickers(this.dtToDate, this.dtToDateTime, to.SetTimeToEndOfDay(), false);

            foreach (var comboBoxItem in this.grpChanges.Controls.OfType<ComboBox>())
            {
                comboBoxItem.SelectedIndex = 0;
            }

            foreach (var checkbox in this.grpChanges.Controls.OfType<CheckBox>())
            {
                checkbox.Checked = false;
            }

            // With no saved parameters the defaults above stay as they are. Each Bind call below
            // also leaves its control unchanged when its field kind is absent from the list.
            if (this.m_LogInfo.HasParamsForSearchWindow)
            {
                this.BindCheckBox(this.cbOperatorLoginOrOut, LogSearchFieldKind.OperatorLoginOrOut, false);
                this.BindCheckBox(this.cbOperatorControl, LogSearchFieldKind.OperatorControl, false);
                this.BindCheckBox(this.cbSettings, LogSearchFieldKind.Settings, false);
                // Each call restores both the checkbox state and the selected OID for one
                // category, using the same LogSearchFieldKind that CollectSearchCriterias writes
                // for that pair.
                this.BindComboBox(this.cbxPerson, this.cbPerson, LogSearchFieldKind.Person);
                this.BindComboBox(this.cbxKPoint, this.cbKPoint, LogSearchFieldKind.KPoint);
                this.BindComboBox(this.cbxGroup, this.cbGroup, LogSearchFieldKind.Group);
                this.BindComboBox(this.cbxTimetable, this.cbTimeTable, LogSearchFieldKind.TimeTable);
                this.BindComboBox(this.cbxSecurityLevel, this.cbSecurityLevel, LogSearchFieldKind.SecurityLevel);
                this.BindComboBox(this.cbxSpecialDayCalendar, this.cbSpecialDayCalendar, LogSearchFieldKind.SpecialDayCalendar);
                this.BindComboBox(this.cbxLocation, this.cbLocation, LogSearchFieldKind.Location);
                this.BindComboBox(this.cbxOperatorGroup, this.cbOperatorGroup, LogSearchFieldKind.OperatorGroup);
                this.BindComboBox(this.cbxOperator, this.cbOperator, LogSearchFieldKind.Operator);
                this.BindComboBox(this.cbxDASGroup, this.cbDASGroup, LogSearchFieldKind.DASGroup);
                this.BindComboBox(this.cbxSharedExceptions, this.cbSharedExceptions, LogSearchFieldKind.SharedExceptions);
                this.BindComboBox(this.cbxAreas, this.cbAreas, LogSearchFieldKind.Areas);
                // The standalone operator selector is saved under the Long1 field kind, with the
                // operator OID in that parameter's Long1 value. It is restored here only when both
                // the parameter and its value exist.
                var convertToLongFromDatetime = LogUtils.GetLogParameter(this.m_LogInfo.SearchParamaterList, LogSearchFieldKind.Long1);
                if(convertToLongFromDatetime != null)
                {
                    if (convertToLongFromDatetime.Long1.HasValue)
                    {
                        this.cbxSearchOperator.SelectedValue = convertToLongFromDatetime.Long1.Value;
                    }
                }
                // The date pickers are restored last, so saved values replace the five-day default
                // set at the top of the method.
                this.BindDualDateTimePickers(this.dtFromDate, this.dtFromDateTime, LogSearchFieldKind.FromDateTime);
                this.BindDualDateTimePickers(this.dtToDate, this.dtToDateTime, LogSearchFieldKind.ToDateTime);
            }
        }

        /// <summary>
        /// Builds one parameter for every search field, whether or not it is checked. Unchecked
        /// categories are still sent, with their active flag set to false, so the receiver sees the
        /// complete form state.
        /// </summary>
        protected override List<LogSearchSetupParameter> CollectSearchCriterias()
        {
            var listOfSearchCriterias = new List<LogSearchSetupParameter>()
            {
                this.CollectComboBoxValue(this.cbxDASGroup, LogSearchFieldKind.DASGroup, this.cbDASGroup.Checked),
                this.CollectComboBoxValue(this.cbxGroup, LogSearchFieldKind.Group, this.cbGroup.Checked),
                this.CollectComboBoxValue(this.cbxKPoint, LogSearchFieldKind.KPoint, this.cbKPoint.Checked),
                this.CollectComboBoxValue(this.cbxLocation, LogSearchFieldKind.Location, this.cbLocation.Checked),
                this.CollectComboBoxValue(this.cbxOperatorGroup, LogSearchFieldKind.OperatorGroup, this.cbOperatorGroup.Checked),
                this.CollectComboBoxValue(this.cbxOperator, LogSearchFieldKind.Operator, this.cbOperator.Checked),
                this.CollectComboBoxValue(this.cbxPerson, LogSearchFieldKind.Person, this.cbPerson.Checked),
                this.CollectComboBoxValue(this.cbxSecurityLevel, LogSearchFieldKind.SecurityLevel, this.cbSecurityLevel.Checked),
                this.CollectComboBoxValue(this.cbxSpecialDayCalendar, LogSearchFieldKind.SpecialDayCalendar, this.cbSpecialDayCalendar.Checked),
                this.CollectComboBoxValue(this.cbxSharedExceptions, LogSearchFieldKind.SharedExceptions, this.cbSharedExceptions.Checked),
                this.CollectComboBoxValue(this.cbxTimetable, LogSearchFieldKind.TimeTable, this.cbTimeTable.Checked),
                this.CollectComboBoxValue(this.cbxAreas, LogSearchFieldKind.Areas, this.cbAreas.Checked),
                LogUtils.CreateSearchParameter(this.cbOperatorControl.Checked, LogSearchFieldKind.OperatorControl, this.cbOperatorControl.Checked),
                LogUtils.CreateSearchParameter(this.cbSettings.Checked, LogSearchFieldKind.Settings, this.cbSettings.Checked),
                LogUtils.CreateSearchParameter(this.cbOperatorLoginOrOut.Checked, LogSearchFieldKind.OperatorLoginOrOut, this.cbOperatorLoginOrOut.Checked)
            };

            //dual date and time pickers are handled uniquely, because they are for start and end times of the range search
            var fromDateTime = this.dtFromDate.Value.CombineWithTime(this.dtFromDateTime.Value);
            // The date picker's checkbox decides whether the bound is active at all. The time
            // value is always merged into the date, even when its own checkbox is cleared.
            var fromDateParameter = LogUtils.CreateSearchParameter(fromDateTime, LogSearchFieldKind.FromDateTime, this.dtFromDate.Checked);
            // we set Long1 to indicate if the SEARCHED FIELD IS A DATE, or a DATETIME in this search window
            fromDateParameter.Long1 = Convert.ToInt64(this.dtFromDateTime.Checked);

            // The "to" bound is built the same way. For example, if the date is checked and the
            // time is not, the result is Active true with Long1 0, and if both are checked, Long1
            // is 1.
            var toDateTime = this.dtToDate.Value.CombineWithTime(this.dtToDateTime.Value);
            var toDateParameter = LogUtils.CreateSearchParameter(toDateTime, LogSearchFieldKind.ToDateTime, this.dtToDate.Checked);
            toDateParameter.Long1 = Convert.ToInt64(this.dtToDateTime.Checked);

            // The two range bounds go after the category parameters, followed by the operator
            // selector, which CollectSearchCriterias always marks active.
            listOfSearchCriterias.Add(fromDateParameter);
            listOfSearchCriterias.Add(toDateParameter);
            //combobox. we don't pass the status along to the search controller
            listOfSearchCriterias.Add(this.CollectComboBoxValue(this.cbxSearchOperator, LogSearchFieldKind.Long1, true));

            // The caller receives the full list. Nothing in it is filtered by the active flag.
            return listOfSearchCriterias;
        }

        /// <summary>
        /// Handler for the search button, which is also the form's AcceptButton. It runs two checks
        /// and closes with DialogResult.OK only if both pass, so a failed check leaves the dialog
        /// open with its input intact.
        /// </summary>
        private void OnSearch(object sender, EventArgs e)
        {
            //prior validation - is there any search parameter checked?
            if(!this.CheckSearchParams())
            {
                // Rejects the search when none of the category checkboxes is ticked. The date
                // range and the operator selector alone do not count as criteria.
                this.ShowMessageBox("Der er ikke valgt nogle søgekriterier", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return; //abort
            }

            //we also do prior validation when it comes to DateTime intervals
            if (this.dtFromDate.Checked && this.dtToDate.Checked ||
                (this.dtFromDateTime.Checked && this.dtToDateTime.Checked))
            {
                // These values are only initial placeholders. The enclosing condition guarantees
                // that one of the three branches below runs and replaces both.
                DateTime firstDate = DateTime.MinValue;
                DateTime secondDate = DateTime.MaxValue;

                // When both dates and both times are checked, full timestamps are compared to the
                // minute, with seconds dropped. For example, a "from" of the 5th at 10:00 and a
                // "to" of the 5th at 09:30 gives a positive comparison and the warning.
                if (this.dtFromDate.Checked && this.dtToDate.Checked
                    && this.dtFromDateTime.Checked && this.dtToDateTime.Checked)
                {
                    firstDate = new DateTime(this.dtFromDate.Value.Year, this.dtFromDate.Value.Month,
                        this.dtFromDate.Value.Day, this.dtFromDateTime.Value.Hour, this.dtFromDateTime.Value.Minute, 0);
                    secondDate = new DateTime(this.dtToDate.Value.Year, this.dtToDate.Value.Month,
                        this.dtToDate.Value.Day, this.dtToDateTime.Value.Hour, this.dtToDateTime.Value.Minute, 0);
                }
                else if (this.dtFromDate.Checked && this.dtToDate.Checked)
                {
                    // When only the dates are checked, both sides are set to midnight. A range
                    // that starts and ends on the same day is accepted because the two values are
                    // equal.
                    firstDate = new DateTime(this.dtFromDate.Value.Year, this.dtFromDate.Value.Month, this.dtFromDate.Value.Day, 0, 0, 0);
                    secondDate = new DateTime(this.dtToDate.Value.Year, this.dtToDate.Value.Month, this.dtToDate.Value.Day, 0, 0, 0);
                }
                else if (this.dtFromDateTime.Checked && this.dtToDateTime.Checked)
                {
                    // When only the times are checked, both are placed on today's date, so only
                    // hour and minute are compared. A "from" of 22:00 with a "to" of 06:00 is
                    // therefore rejected.
                    firstDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.dtFromDateTime.Value.Hour, this.dtFromDateTime.Value.Minute, 0);
                    secondDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, this.dtToDateTime.Value.Hour, this.dtToDateTime.Value.Minute, 0);
                }

                // Only a strictly later "from" value is refused. Equal bounds pass.
                if(DateTime.Compare(firstDate, secondDate) > 0)
                {
                    this.ShowMessageBox("Til tidspunkt skal være større end fra tidspunktet", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return; //abort
                }
            }

            // Setting DialogResult on a modal form ends it. The explicit Close follows as well.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Returns true if any of the fifteen category checkboxes is ticked, including the three
        /// that have no combobox. The date pickers and the operator selector are not part of this
        /// check.
        /// </summary>
        private bool CheckSearchParams()
        {
            return this.cbPerson.Checked || 
                this.cbKPoint.Checked ||
                this.cbGroup.Checked ||
                this.cbTimeTable.Checked ||
                this.cbSecurityLevel.Checked ||
                this.cbSpecialDayCalendar.Checked ||
                this.cbLocation.Checked ||
                this.cbOperator.Checked ||
                this.cbOperatorGroup.Checked ||
                this.cbDASGroup.Checked ||
                this.cbOperatorControl.Checked ||
                this.cbSettings.Checked||
                this.cbOperatorLoginOrOut.Checked ||
                this.cbSharedExceptions.Checked ||
                this.cbAreas.Checked;
        }

        /// <summary>
        /// Ticks every checkbox in the changes group, including nested ones.
        /// </summary>
        private void OnSelectAll(object sender, EventArgs e)
        {
            this.CheckSelectionBoxes(true);
        }

        /// <summary>
        /// Clears every checkbox in the changes group, including nested ones.
        /// </summary>
        private void OnDeselectAll(object sender, EventArgs e)
        {
            this.CheckSelectionBoxes(false);
        }

        /// <summary>
        /// The walk starts at grpChanges, so the time-range and operator groups are never affected.
        /// </summary>
        private void CheckSelectionBoxes(bool check)
        {
            this.CheckSelectionBoxes(this.grpChanges, check);
        }

        /// <summary>
        /// Recursive walk of the control tree. Containers such as the table layout panels are
        /// searched for nested controls, and only CheckBox controls have their state set. Combos
        /// are not touched here.
        /// </summary>
        private void CheckSelectionBoxes(Control baseControl, bool check)
        {
            foreach (Control control in baseControl.Controls)
            {
                if (control.Controls.Count > 0)
                {
                    this.CheckSelectionBoxes(control, check);
                }

                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = check;
                }
            }
        }

        /// <summary>
        /// Binds each category combo to its object type's persisted OID list, prefixed with a
        /// type-specific default entry. Layout is suspended during the bulk binding and resumed
        /// afterwards.
        /// </summary>
        protected override void FillCombos()
        {
            this.SuspendLayout();

            // Maps each category combo to the object type whose persisted list it shows.
            // cbxSearchOperator is absent from this map and is filled only inside the Operator
            // case below.
            var comboBoxToObjectTypes = new List<KeyValuePair<ComboBox, UniLockObjectType>>()
            {
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxDASGroup, UniLockObjectType.DMA), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxGroup, UniLockObjectType.Group), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxKPoint, UniLockObjectType.KPoint), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxLocation, UniLockObjectType.Locality), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxOperatorGroup, UniLockObjectType.OperatorGroup), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxOperator, UniLockObjectType.Operator), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxPerson, UniLockObjectType.Person), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxSecurityLevel, UniLockObjectType.SecurityLevel), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxSpecialDayCalendar, UniLockObjectType.SpecialDayCalendar), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxSharedExceptions, UniLockObjectType.CEI), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxTimetable, UniLockObjectType.Timetable), 
                new KeyValuePair<ComboBox, UniLockObjectType>(this.cbxAreas, UniLockObjectType.NavRoot),
            };

            // For each pair, the persisted dictionary is loaded through the shared service client,
            // a default pair is created, suggest-style autocomplete is turned on, and the combo is
            // bound.
            foreach (var comboBoxToObjectTypePair in comboBoxToObjectTypes)
            {
                dbOIDDictionary diskData;
                /* Try to get OIDs from disk */
                ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out diskData, comboBoxToObjectTypePair.Value);

                /*NULL Item dynamic pair by type*/
                KeyValuePair<long, string> defaultStructPair = this.m_Workspace.ControlManager.CreateDefaultPair(comboBoxToObjectTypePair.Value);

                /*Bind dbOIDDictionary to ComboBox*/
                this.m_Workspace.ControlManager.AutoSuggestForCombo(comboBoxToObjectTypePair.Key, AutoCompleteMode.Suggest);
                this.m_Workspace.ControlManager.DataBindCombo(comboBoxToObjectTypePair.Key, diskData, defaultStructPair);

                //The adding of elements occurs after the combobox binding, because the convention is that a dbOIDDictionary should ALWAYS hold
                //elements sorted by display name. The dbOIDDictionary.GetOrderedElements returns a sorted version of the elements, that are not one to one mapped to 
                //the actual properties Elements in the dbOIDDictionary.
                //Appending elements prior to data binding will reject the element on account of the OID {0}, and default binding will be unsorted
                if (comboBoxToObjectTypePair.Value == UniLockObjectType.Operator)
                {
                    // The Operator case also feeds the standalone operator selector. It reuses the
                    // just-loaded operator dictionary after the built-in operators below are
                    // appended, and the selector gets its own freshly created default pair.
                    KeyValuePair<long, string> defaultSearchPair = this.m_Workspace.ControlManager.CreateDefaultPair(UniLockObjectType.Operator);
                    // The admin operator is added only when no operators were loaded.
                    if (diskData.Elements.Any() == false)
                    {
                        diskData.Elements.Add(Syvoto.UniLock.Common.CommonClassLib.Operators.AdminOperator.Instance.OID, Syvoto.UniLock.Common.CommonClassLib.Operators.AdminOperator.Instance.ObjectName);
                    }
                    // The built-in operator singletons are appended by OID and name, so log
                    // entries written by them can also be searched for.
                    diskData.Elements.Add(Syvoto.UniLock.Common.CommonClassLib.Operators.SystemOperator.Instance.OID, Syvoto.UniLock.Common.CommonClassLib.Operators.SystemOperator.Instance.ObjectName);
                    diskData.Elements.Add(Syvoto.UniLock.Common.CommonClassLib.Operators.ImportOperator.Instance.OID, Syvoto.UniLock.Common.CommonClassLib.Operators.ImportOperator.Instance.ObjectName);
                    diskData.Elements.Add(Syvoto.UniLock.Common.CommonClassLib.Operators.AreaMonitoringOperator.Instance.OID, Syvoto.UniLock.Common.CommonClassLib.Operators.AreaMonitoringOperator.Instance.ObjectName);
                    diskData.Elements.Add(Syvoto.UniLock.Common.CommonClassLib.Operators.WebServerOperator.Instance.OID, Syvoto.UniLock.Common.CommonClassLib.Operators.WebServerOperator.Instance.ObjectName);
                    diskData.Elements.Add(Syvoto.UniLock.Common.CommonClassLib.Operators.WebServerRequestOperator.Instance.OID, Syvoto.UniLock.Common.CommonClassLib.Operators.WebServerRequestOperator.Instance.ObjectName);
                    // cbxSearchOperator is bound only after the additions above, whereas
                    // cbxOperator was bound before them.
                    this.m_Workspace.ControlManager.AutoSuggestForCombo(this.cbxSearchOperator, AutoCompleteMode.Suggest);
                    this.m_Workspace.ControlManager.DataBindCombo(this.cbxSearchOperator, diskData, defaultSearchPair);
                }
            }

            // Links each of the twelve checkbox/combo pairs read by CollectSearchCriterias.
            // cbxSearchOperator has no checkbox and is not included.
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbPerson, this.cbxPerson);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbKPoint, this.cbxKPoint);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbGroup, this.cbxGroup);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbTimeTable, this.cbxTimetable);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbSecurityLevel, this.cbxSecurityLevel);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbSpecialDayCalendar, this.cbxSpecialDayCalendar);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbLocation, this.cbxLocation);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbOperatorGroup, this.cbxOperatorGroup);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbOperator, this.cbxOperator);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbDASGroup, this.cbxDASGroup);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbSharedExceptions, this.cbxSharedExceptions);
            this.m_Workspace.ControlManager.EnableControlByCheckBox(this.cbAreas, this.cbxAreas);

            // The update calls repeat the same twelve pairs in the same order as the enable calls
            // above.
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbPerson, this.cbxPerson);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbKPoint, this.cbxKPoint);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbGroup, this.cbxGroup);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbTimeTable, this.cbxTimetable);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbSecurityLevel, this.cbxSecurityLevel);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbSpecialDayCalendar, this.cbxSpecialDayCalendar);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbLocation, this.cbxLocation);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbOperatorGroup, this.cbxOperatorGroup);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbOperator, this.cbxOperator);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbDASGroup, this.cbxDASGroup);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbSharedExceptions, this.cbxSharedExceptions);
            this.m_Workspace.ControlManager.UpdateControlByCheckBox(this.cbAreas, this.cbxAreas);

            this.ResumeLayout();

            // Clears the flag set in the constructor, marking the combos as filled.
            this.CombosDirty = false;
        }

        /// <summary>
        /// Restores one checkbox/combo pair from the saved parameters. The chained assignment sets
        /// the checkbox and the combo's Enabled state to the same Active value. The OID is selected
        /// only when the parameter carries one, and a missing parameter leaves both controls
        /// unchanged.
        /// </summary>
        private void BindComboBox(ComboBox comboBox, CheckBox checkBox, LogSearchFieldKind field)
        {
            var result = LogUtils.GetLogParameter(this.m_LogInfo.SearchParamaterList, field);

            if(result != null)
            {
                comboBox.Enabled = checkBox.Checked = result.Active;

                if(result.Long1.HasValue)
                {
                    comboBox.SelectedValue = result.Long1.Value;
                }
            }
        }

        #endregion

        #region designer code

        /// <summary>
        /// Disposes the designer container, which owns the UniLockComboBoxes that were created with
        /// it, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. A four-row outer table holds the time-range group, the operator
        /// group, the changes group and the button row. The changes table puts the category
        /// checkboxes in column 0 and their combos in column 1. The three checkbox-only kinds sit
        /// in rows 12 to 14. The fixed designer dates are replaced at runtime by
        /// BindSearchCriterias.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbTimePeriod = new System.Windows.Forms.GroupBox();
            this.tlpTimePeriod = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtToDate = new Syvoto.UniLock.Common.UnilockControls.ULDateTimePicker2();
            this.dtToDateTime = new System.Windows.Forms.DateTimePicker();
            this.dtFromDate = new Syvoto.UniLock.Common.UnilockControls.ULDateTimePicker2();
            this.dtFromDateTime = new System.Windows.Forms.DateTimePicker();
            this.gbOperator = new System.Windows.Forms.GroupBox();
            this.tlpOperator = new System.Windows.Forms.TableLayoutPanel();
            this.cbxSearchOperator = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.grpChanges = new System.Windows.Forms.GroupBox();
            this.tlpChanges = new System.Windows.Forms.TableLayoutPanel();
            this.tlpSelection = new System.Windows.Forms.TableLayoutPanel();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.tlpSearchParameters = new System.Windows.Forms.TableLayoutPanel();
            this.cbxAreas = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbxOperatorGroup = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbxDASGroup = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbPerson = new System.Windows.Forms.CheckBox();
            this.cbxOperator = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbOperatorGroup = new System.Windows.Forms.CheckBox();
            this.cbxSharedExceptions = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbAreas = new System.Windows.Forms.CheckBox();
            this.cbxLocation = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbxKPoint = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbOperatorControl = new System.Windows.Forms.CheckBox();
            this.cbKPoint = new System.Windows.Forms.CheckBox();
            this.cbxSpecialDayCalendar = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbGroup = new System.Windows.Forms.CheckBox();
            this.cbxSecurityLevel = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbTimeTable = new System.Windows.Forms.CheckBox();
            this.cbxTimetable = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbSecurityLevel = new System.Windows.Forms.CheckBox();
            this.cbxGroup = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbSharedExceptions = new System.Windows.Forms.CheckBox();
            this.cbSpecialDayCalendar = new System.Windows.Forms.CheckBox();
            this.cbLocation = new System.Windows.Forms.CheckBox();
            this.cbxPerson = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.cbOperator = new System.Windows.Forms.CheckBox();
            this.cbOperatorLoginOrOut = new System.Windows.Forms.CheckBox();
            this.cbDASGroup = new System.Windows.Forms.CheckBox();
            this.cbSettings = new System.Windows.Forms.CheckBox();
            this.btnSearchOperator = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tlpSearchOperator = new System.Windows.Forms.TableLayoutPanel();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.gbTimePeriod.SuspendLayout();
            this.tlpTimePeriod.SuspendLayout();
            this.gbOperator.SuspendLayout();
            this.tlpOperator.SuspendLayout();
            this.grpChanges.SuspendLayout();
            this.tlpChanges.SuspendLayout();
            this.tlpSelection.SuspendLayout();
            this.tlpSearchParameters.SuspendLayout();
            this.tlpSearchOperator.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTimePeriod
            // 
            this.gbTimePeriod.AutoSize = true;
            this.gbTimePeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbTimePeriod.Controls.Add(this.tlpTimePeriod);
            this.gbTimePeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTimePeriod.Location = new System.Drawing.Point(15, 15);
            this.gbTimePeriod.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.gbTimePeriod.Name = "gbTimePeriod";
            this.gbTimePeriod.Padding = new System.Windows.Forms.Padding(12, 6, 12, 8);
            this.gbTimePeriod.Size = new System.Drawing.Size(424, 91);
            this.gbTimePeriod.TabIndex = 0;
            this.gbTimePeriod.TabStop = false;
            this.gbTimePeriod.Text = "Tidsbegrænsning";
            // 
            // tlpTimePeriod
            // 
            this.tlpTimePeriod.AutoSize = true;
            this.tlpTimePeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpTimePeriod.ColumnCount = 3;
            this.tlpTimePeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTimePeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTimePeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTimePeriod.Controls.Add(this.label3, 0, 1);
            this.tlpTimePeriod.Controls.Add(this.label2, 0, 0);
            this.tlpTimePeriod.Controls.Add(this.dtToDate, 1, 1);
            this.tlpTimePeriod.Controls.Add(this.dtToDateTime, 2, 1);
            this.tlpTimePeriod.Controls.Add(this.dtFromDate, 1, 0);
            this.tlpTimePeriod.Controls.Add(this.dtFromDateTime, 2, 0);
            this.tlpTimePeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTimePeriod.Location = new System.Drawing.Point(12, 19);
            this.tlpTimePeriod.Name = "tlpTimePeriod";
            this.tlpTimePeriod.RowCount = 2;
            this.tlpTimePeriod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpTimePeriod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpTimePeriod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTimePeriod.Size = new System.Drawing.Size(400, 64);
            this.tlpTimePeriod.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 41);
            this.label3.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Til tidspunkt:";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Fra tidspunkt:";
            // 
            // dtToDate
            // 
            this.dtToDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtToDate.Checked = true;
            this.dtToDate.CustomFormat = "yyyy-MM-dd";
            this.dtToDate.Location = new System.Drawing.Point(79, 38);
            this.dtToDate.Margin = new System.Windows.Forms.Padding(0, 0, 16, 0);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.ShowCheckBox = true;
            this.dtToDate.Size = new System.Drawing.Size(114, 20);
            this.dtToDate.TabIndex = 2;
            this.dtToDate.Value = new System.DateTime(2011, 12, 16, 0, 0, 0, 0);
            // 
            // dtToDateTime
            // 
            this.dtToDateTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtToDateTime.CustomFormat = "HH:mm";
            this.dtToDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtToDateTime.Location = new System.Drawing.Point(209, 38);
            this.dtToDateTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtToDateTime.Name = "dtToDateTime";
            this.dtToDateTime.ShowCheckBox = true;
            this.dtToDateTime.ShowUpDown = true;
            this.dtToDateTime.Size = new System.Drawing.Size(70, 20);
            this.dtToDateTime.TabIndex = 3;
            // 
            // dtFromDate
            // 
            this.dtFromDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtFromDate.Checked = true;
            this.dtFromDate.CustomFormat = "yyyy-MM-dd";
            this.dtFromDate.Location = new System.Drawing.Point(79, 6);
            this.dtFromDate.Margin = new System.Windows.Forms.Padding(0, 0, 16, 0);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.ShowCheckBox = true;
            this.dtFromDate.Size = new System.Drawing.Size(114, 20);
            this.dtFromDate.TabIndex = 0;
            this.dtFromDate.Value = new System.DateTime(2011, 12, 16, 0, 0, 0, 0);
            // 
            // dtFromDateTime
            // 
            this.dtFromDateTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtFromDateTime.CustomFormat = "HH:mm";
            this.dtFromDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFromDateTime.Location = new System.Drawing.Point(209, 6);
            this.dtFromDateTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtFromDateTime.Name = "dtFromDateTime";
            this.dtFromDateTime.ShowCheckBox = true;
            this.dtFromDateTime.ShowUpDown = true;
            this.dtFromDateTime.Size = new System.Drawing.Size(70, 20);
            this.dtFromDateTime.TabIndex = 1;
            // 
            // gbOperator
            // 
            this.gbOperator.AutoSize = true;
            this.gbOperator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbOperator.Controls.Add(this.tlpOperator);
            this.gbOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOperator.Location = new System.Drawing.Point(15, 118);
            this.gbOperator.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.gbOperator.Name = "gbOperator";
            this.gbOperator.Padding = new System.Windows.Forms.Padding(12, 6, 12, 8);
            this.gbOperator.Size = new System.Drawing.Size(424, 59);
            this.gbOperator.TabIndex = 0;
            this.gbOperator.TabStop = false;
            this.gbOperator.Text = "Operatør der har foretaget ændringer";
            // 
            // tlpOperator
            // 
            this.tlpOperator.AutoSize = true;
            this.tlpOperator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpOperator.ColumnCount = 2;
            this.tlpOperator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOperator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOperator.Controls.Add(this.cbxSearchOperator, 1, 0);
            this.tlpOperator.Controls.Add(this.label1, 0, 0);
            this.tlpOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOperator.Location = new System.Drawing.Point(12, 19);
            this.tlpOperator.Name = "tlpOperator";
            this.tlpOperator.RowCount = 1;
            this.tlpOperator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpOperator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpOperator.Size = new System.Drawing.Size(400, 32);
            this.tlpOperator.TabIndex = 3;
            // 
            // cbxSearchOperator
            // 
            this.cbxSearchOperator.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxSearchOperator.FormattingEnabled = true;
            this.cbxSearchOperator.Location = new System.Drawing.Point(59, 5);
            this.cbxSearchOperator.Margin = new System.Windows.Forms.Padding(0);
            this.cbxSearchOperator.Name = "cbxSearchOperator";
            this.cbxSearchOperator.Size = new System.Drawing.Size(341, 21);
            this.cbxSearchOperator.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Operatør:";
            // 
            // grpChanges
            // 
            this.grpChanges.AutoSize = true;
            this.grpChanges.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpChanges.Controls.Add(this.tlpChanges);
            this.grpChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpChanges.Location = new System.Drawing.Point(15, 189);
            this.grpChanges.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.grpChanges.Name = "grpChanges";
            this.grpChanges.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.grpChanges.Size = new System.Drawing.Size(424, 545);
            this.grpChanges.TabIndex = 1;
            this.grpChanges.TabStop = false;
            this.grpChanges.Text = "Ændringer";
            // 
            // tlpChanges
            // 
            this.tlpChanges.AutoSize = true;
            this.tlpChanges.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpChanges.ColumnCount = 1;
            this.tlpChanges.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChanges.Controls.Add(this.tlpSelection, 0, 0);
            this.tlpChanges.Controls.Add(this.tlpSearchParameters, 0, 1);
            this.tlpChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpChanges.Location = new System.Drawing.Point(12, 21);
            this.tlpChanges.Margin = new System.Windows.Forms.Padding(0);
            this.tlpChanges.Name = "tlpChanges";
            this.tlpChanges.RowCount = 2;
            this.tlpChanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChanges.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChanges.Size = new System.Drawing.Size(400, 516);
            this.tlpChanges.TabIndex = 3;
            // 
            // tlpSelection
            // 
            this.tlpSelection.AutoSize = true;
            this.tlpSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpSelection.ColumnCount = 2;
            this.tlpSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelection.Controls.Add(this.btnDeselectAll, 1, 0);
            this.tlpSelection.Controls.Add(this.btnSelectAll, 0, 0);
            this.tlpSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelection.Location = new System.Drawing.Point(0, 0);
            this.tlpSelection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.tlpSelection.Name = "tlpSelection";
            this.tlpSelection.RowCount = 1;
            this.tlpSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelection.Size = new System.Drawing.Size(400, 23);
            this.tlpSelection.TabIndex = 0;
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDeselectAll.Location = new System.Drawing.Point(203, 0);
            this.btnDeselectAll.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAll.TabIndex = 1;
            this.btnDeselectAll.Text = "&Fravælg alle";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.OnDeselectAll);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSelectAll.Location = new System.Drawing.Point(122, 0);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.Text = "&Vælg alle";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.OnSelectAll);
            // 
            // tlpSearchParameters
            // 
            this.tlpSearchParameters.AutoSize = true;
            this.tlpSearchParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpSearchParameters.ColumnCount = 2;
            this.tlpSearchParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearchParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearchParameters.Controls.Add(this.cbxAreas, 1, 11);
            this.tlpSearchParameters.Controls.Add(this.cbxOperatorGroup, 1, 8);
            this.tlpSearchParameters.Controls.Add(this.cbxDASGroup, 1, 10);
            this.tlpSearchParameters.Controls.Add(this.cbPerson, 0, 0);
            this.tlpSearchParameters.Controls.Add(this.cbxOperator, 1, 9);
            this.tlpSearchParameters.Controls.Add(this.cbOperatorGroup, 0, 8);
            this.tlpSearchParameters.Controls.Add(this.cbxSharedExceptions, 1, 6);
            this.tlpSearchParameters.Controls.Add(this.cbAreas, 0, 11);
            this.tlpSearchParameters.Controls.Add(this.cbxLocation, 1, 7);
            this.tlpSearchParameters.Controls.Add(this.cbxKPoint, 1, 1);
            this.tlpSearchParameters.Controls.Add(this.cbOperatorControl, 0, 12);
            this.tlpSearchParameters.Controls.Add(this.cbKPoint, 0, 1);
            this.tlpSearchParameters.Controls.Add(this.cbxSpecialDayCalendar, 1, 5);
            this.tlpSearchParameters.Controls.Add(this.cbGroup, 0, 2);
            this.tlpSearchParameters.Controls.Add(this.cbxSecurityLevel, 1, 4);
            this.tlpSearchParameters.Controls.Add(this.cbTimeTable, 0, 3);
            this.tlpSearchParameters.Controls.Add(this.cbxTimetable, 1, 3);
            this.tlpSearchParameters.Controls.Add(this.cbSecurityLevel, 0, 4);
            this.tlpSearchParameters.Controls.Add(this.cbxGroup, 1, 2);
            this.tlpSearchParameters.Controls.Add(this.cbSharedExceptions, 0, 6);
            this.tlpSearchParameters.Controls.Add(this.cbSpecialDayCalendar, 0, 5);
            this.tlpSearchParameters.Controls.Add(this.cbLocation, 0, 7);
            this.tlpSearchParameters.Controls.Add(this.cbxPerson, 1, 0);
            this.tlpSearchParameters.Controls.Add(this.cbOperator, 0, 9);
            this.tlpSearchParameters.Controls.Add(this.cbOperatorLoginOrOut, 0, 14);
            this.tlpSearchParameters.Controls.Add(this.cbDASGroup, 0, 10);
            this.tlpSearchParameters.Controls.Add(this.cbSettings, 0, 13);
            this.tlpSearchParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearchParameters.Location = new System.Drawing.Point(0, 35);
            this.tlpSearchParameters.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSearchParameters.Name = "tlpSearchParameters";
            this.tlpSearchParameters.RowCount = 15;
            this.tlpSearchParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            for (int i = 1; i < 15; i++)
            {
                this.tlpSearchParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            }
            this.tlpSearchParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearchParameters.Size = new System.Drawing.Size(400, 481);
            this.tlpSearchParameters.TabIndex = 1;
            // 
            // cbxAreas
            // 
            this.cbxAreas.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxAreas.FormattingEnabled = true;
            this.cbxAreas.Location = new System.Drawing.Point(158, 357);
            this.cbxAreas.Margin = new System.Windows.Forms.Padding(0);
            this.cbxAreas.Name = "cbxAreas";
            this.cbxAreas.Size = new System.Drawing.Size(242, 21);
            this.cbxAreas.TabIndex = 23;
            // 
            // cbxOperatorGroup
            // 
            this.cbxOperatorGroup.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxOperatorGroup.FormattingEnabled = true;
            this.cbxOperatorGroup.Location = new System.Drawing.Point(158, 261);
            this.cbxOperatorGroup.Margin = new System.Windows.Forms.Padding(0);
            this.cbxOperatorGroup.Name = "cbxOperatorGroup";
            this.cbxOperatorGroup.Size = new System.Drawing.Size(242, 21);
            this.cbxOperatorGroup.TabIndex = 17;
            // 
            // cbxDASGroup
            // 
            this.cbxDASGroup.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxDASGroup.FormattingEnabled = true;
            this.cbxDASGroup.Location = new System.Drawing.Point(158, 325);
            this.cbxDASGroup.Margin = new System.Windows.Forms.Padding(0);
            this.cbxDASGroup.Name = "cbxDASGroup";
            this.cbxDASGroup.Size = new System.Drawing.Size(242, 21);
            this.cbxDASGroup.TabIndex = 21;
            // 
            // cbPerson
            // 
            this.cbPerson.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbPerson.AutoSize = true;
            this.cbPerson.Location = new System.Drawing.Point(0, 7);
            this.cbPerson.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbPerson.Name = "cbPerson";
            this.cbPerson.Size = new System.Drawing.Size(59, 17);
            this.cbPerson.TabIndex = 2;
            this.cbPerson.Text = "Person";
            this.cbPerson.UseVisualStyleBackColor = true;
            // 
            // cbxOperator
            // 
            this.cbxOperator.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxOperator.FormattingEnabled = true;
            this.cbxOperator.Location = new System.Drawing.Point(158, 293);
            this.cbxOperator.Margin = new System.Windows.Forms.Padding(0);
            this.cbxOperator.Name = "cbxOperator";
            this.cbxOperator.Size = new System.Drawing.Size(242, 21);
            this.cbxOperator.TabIndex = 19;
            // 
            // cbOperatorGroup
            // 
            this.cbOperatorGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbOperatorGroup.AutoSize = true;
            this.cbOperatorGroup.Location = new System.Drawing.Point(0, 263);
            this.cbOperatorGroup.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbOperatorGroup.Name = "cbOperatorGroup";
            this.cbOperatorGroup.Size = new System.Drawing.Size(100, 17);
            this.cbOperatorGroup.TabIndex = 16;
            this.cbOperatorGroup.Text = "Operatørgruppe";
            this.cbOperatorGroup.UseVisualStyleBackColor = true;
            // 
            // cbxSharedExceptions
            // 
            this.cbxSharedExceptions.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxSharedExceptions.FormattingEnabled = true;
            this.cbxSharedExceptions.Location = new System.Drawing.Point(158, 197);
            this.cbxSharedExceptions.Margin = new System.Windows.Forms.Padding(0);
            this.cbxSharedExceptions.Name = "cbxSharedExceptions";
            this.cbxSharedExceptions.Size = new System.Drawing.Size(242, 21);
            this.cbxSharedExceptions.TabIndex = 24;
            // 
            // cbAreas
            // 
            this.cbAreas.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAreas.AutoSize = true;
            this.cbAreas.Location = new System.Drawing.Point(0, 359);
            this.cbAreas.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbAreas.Name = "cbAreas";
            this.cbAreas.Size = new System.Drawing.Size(66, 17);
            this.cbAreas.TabIndex = 22;
            this.cbAreas.Text = "Områder";
            this.cbAreas.UseVisualStyleBackColor = true;
            // 
            // cbxLocation
            // 
            this.cbxLocation.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxLocation.FormattingEnabled = true;
            this.cbxLocation.Location = new System.Drawing.Point(158, 229);
            this.cbxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.cbxLocation.Name = "cbxLocation";
            this.cbxLocation.Size = new System.Drawing.Size(242, 21);
            this.cbxLocation.TabIndex = 15;
            // 
            // cbxKPoint
            // 
            this.cbxKPoint.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxKPoint.FormattingEnabled = true;
            this.cbxKPoint.Location = new System.Drawing.Point(158, 37);
            this.cbxKPoint.Margin = new System.Windows.Forms.Padding(0);
            this.cbxKPoint.Name = "cbxKPoint";
            this.cbxKPoint.Size = new System.Drawing.Size(242, 21);
            this.cbxKPoint.TabIndex = 5;
            // 
            // cbOperatorControl
            // 
            this.cbOperatorControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbOperatorControl.AutoSize = true;
            this.cbOperatorControl.Location = new System.Drawing.Point(0, 391);
            this.cbOperatorControl.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbOperatorControl.Name = "cbOperatorControl";
            this.cbOperatorControl.Size = new System.Drawing.Size(97, 17);
            this.cbOperatorControl.TabIndex = 24;
            this.cbOperatorControl.Text = "Operatørstyring";
            this.cbOperatorControl.UseVisualStyleBackColor = true;
            // 
            // cbKPoint
            // 
            this.cbKPoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbKPoint.AutoSize = true;
            this.cbKPoint.Location = new System.Drawing.Point(0, 39);
            this.cbKPoint.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbKPoint.Name = "cbKPoint";
            this.cbKPoint.Size = new System.Drawing.Size(63, 17);
            this.cbKPoint.TabIndex = 3;
            this.cbKPoint.Text = "K-punkt";
            this.cbKPoint.UseVisualStyleBackColor = true;
            // 
            // cbxSpecialDayCalendar
            // 
            this.cbxSpecialDayCalendar.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxSpecialDayCalendar.FormattingEnabled = true;
            this.cbxSpecialDayCalendar.Location = new System.Drawing.Point(158, 165);
            this.cbxSpecialDayCalendar.Margin = new System.Windows.Forms.Padding(0);
            this.cbxSpecialDayCalendar.Name = "cbxSpecialDayCalendar";
            this.cbxSpecialDayCalendar.Size = new System.Drawing.Size(242, 21);
            this.cbxSpecialDayCalendar.TabIndex = 13;
            // 
            // cbGroup
            // 
            this.cbGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbGroup.AutoSize = true;
            this.cbGroup.Location = new System.Drawing.Point(0, 71);
            this.cbGroup.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(61, 17);
            this.cbGroup.TabIndex = 6;
            this.cbGroup.Text = "Gruppe";
            this.cbGroup.UseVisualStyleBackColor = true;
            // 
            // cbxSecurityLevel
            // 
            this.cbxSecurityLevel.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxSecurityLevel.FormattingEnabled = true;
            this.cbxSecurityLevel.Location = new System.Drawing.Point(158, 133);
            this.cbxSecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            this.cbxSecurityLevel.Name = "cbxSecurityLevel";
            this.cbxSecurityLevel.Size = new System.Drawing.Size(242, 21);
            this.cbxSecurityLevel.TabIndex = 11;
            // 
            // cbTimeTable
            // 
            this.cbTimeTable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbTimeTable.AutoSize = true;
            this.cbTimeTable.Location = new System.Drawing.Point(0, 103);
            this.cbTimeTable.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbTimeTable.Name = "cbTimeTable";
            this.cbTimeTable.Size = new System.Drawing.Size(69, 17);
            this.cbTimeTable.TabIndex = 8;
            this.cbTimeTable.Text = "Tidstabel";
            this.cbTimeTable.UseVisualStyleBackColor = true;
            // 
            // cbxTimetable
            // 
            this.cbxTimetable.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxTimetable.FormattingEnabled = true;
            this.cbxTimetable.Location = new System.Drawing.Point(158, 101);
            this.cbxTimetable.Margin = new System.Windows.Forms.Padding(0);
            this.cbxTimetable.Name = "cbxTimetable";
            this.cbxTimetable.Size = new System.Drawing.Size(242, 21);
            this.cbxTimetable.TabIndex = 9;
            // 
            // cbSecurityLevel
            // 
            this.cbSecurityLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSecurityLevel.AutoSize = true;
            this.cbSecurityLevel.Location = new System.Drawing.Point(0, 135);
            this.cbSecurityLevel.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbSecurityLevel.Name = "cbSecurityLevel";
            this.cbSecurityLevel.Size = new System.Drawing.Size(150, 17);
            this.cbSecurityLevel.TabIndex = 10;
            this.cbSecurityLevel.Text = "Sikkerhedsniveautidstabel";
            this.cbSecurityLevel.UseVisualStyleBackColor = true;
            // 
            // cbxGroup
            // 
            this.cbxGroup.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxGroup.FormattingEnabled = true;
            this.cbxGroup.Location = new System.Drawing.Point(158, 69);
            this.cbxGroup.Margin = new System.Windows.Forms.Padding(0);
            this.cbxGroup.Name = "cbxGroup";
            this.cbxGroup.Size = new System.Drawing.Size(242, 21);
            this.cbxGroup.TabIndex = 7;
            // 
            // cbSharedExceptions
            // 
            this.cbSharedExceptions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSharedExceptions.AutoSize = true;
            this.cbSharedExceptions.Location = new System.Drawing.Point(0, 199);
            this.cbSharedExceptions.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbSharedExceptions.Name = "cbSharedExceptions";
            this.cbSharedExceptions.Size = new System.Drawing.Size(140, 17);
            this.cbSharedExceptions.TabIndex = 23;
            this.cbSharedExceptions.Text = "Delt undtagelsesperiode";
            this.cbSharedExceptions.UseVisualStyleBackColor = true;
            // 
            // cbSpecialDayCalendar
            // 
            this.cbSpecialDayCalendar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSpecialDayCalendar.AutoSize = true;
            this.cbSpecialDayCalendar.Location = new System.Drawing.Point(0, 167);
            this.cbSpecialDayCalendar.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbSpecialDayCalendar.Name = "cbSpecialDayCalendar";
            this.cbSpecialDayCalendar.Size = new System.Drawing.Size(125, 17);
            this.cbSpecialDayCalendar.TabIndex = 12;
            this.cbSpecialDayCalendar.Text = "Specialdagskalender";
            this.cbSpecialDayCalendar.UseVisualStyleBackColor = true;
            // 
            // cbLocation
            // 
            this.cbLocation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbLocation.AutoSize = true;
            this.cbLocation.Location = new System.Drawing.Point(0, 231);
            this.cbLocation.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(66, 17);
            this.cbLocation.TabIndex = 14;
            this.cbLocation.Text = "Lokalitet";
            this.cbLocation.UseVisualStyleBackColor = true;
            // 
            // cbxPerson
            // 
            this.cbxPerson.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cbxPerson.FormattingEnabled = true;
            this.cbxPerson.Location = new System.Drawing.Point(158, 5);
            this.cbxPerson.Margin = new System.Windows.Forms.Padding(0);
            this.cbxPerson.Name = "cbxPerson";
            this.cbxPerson.Size = new System.Drawing.Size(242, 21);
            this.cbxPerson.TabIndex = 3;
            // 
            // cbOperator
            // 
            this.cbOperator.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbOperator.AutoSize = true;
            this.cbOperator.Location = new System.Drawing.Point(0, 295);
            this.cbOperator.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(67, 17);
            this.cbOperator.TabIndex = 18;
            this.cbOperator.Text = "Operatør";
            this.cbOperator.UseVisualStyleBackColor = true;
            // 
            // cbOperatorLoginOrOut
            // 
            this.cbOperatorLoginOrOut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbOperatorLoginOrOut.AutoSize = true;
            this.cbOperatorLoginOrOut.Location = new System.Drawing.Point(0, 456);
            this.cbOperatorLoginOrOut.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbOperatorLoginOrOut.Name = "cbOperatorLoginOrOut";
            this.cbOperatorLoginOrOut.Size = new System.Drawing.Size(133, 17);
            this.cbOperatorLoginOrOut.TabIndex = 26;
            this.cbOperatorLoginOrOut.Text = "Operatør logget ind/ud";
            this.cbOperatorLoginOrOut.UseVisualStyleBackColor = true;
            // 
            // cbDASGroup
            // 
            this.cbDASGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDASGroup.AutoSize = true;
            this.cbDASGroup.Location = new System.Drawing.Point(0, 327);
            this.cbDASGroup.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbDASGroup.Name = "cbDASGroup";
            this.cbDASGroup.Size = new System.Drawing.Size(84, 17);
            this.cbDASGroup.TabIndex = 20;
            this.cbDASGroup.Text = "DAS-gruppe";
            this.cbDASGroup.UseVisualStyleBackColor = true;
            // 
            // cbSettings
            // 
            this.cbSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSettings.AutoSize = true;
            this.cbSettings.Location = new System.Drawing.Point(0, 423);
            this.cbSettings.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.cbSettings.Name = "cbSettings";
            this.cbSettings.Size = new System.Drawing.Size(78, 17);
            this.cbSettings.TabIndex = 25;
            this.cbSettings.Text = "Indstillinger";
            this.cbSettings.UseVisualStyleBackColor = true;
            // 
            // btnSearchOperator
            // 
            this.btnSearchOperator.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSearchOperator.Location = new System.Drawing.Point(134, 0);
            this.btnSearchOperator.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSearchOperator.Name = "btnSearchOperator";
            this.btnSearchOperator.Size = new System.Drawing.Size(75, 23);
            this.btnSearchOperator.TabIndex = 0;
            this.btnSearchOperator.Text = "&Søg";
            this.btnSearchOperator.UseVisualStyleBackColor = true;
            this.btnSearchOperator.Click += new System.EventHandler(this.OnSearch);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Annuller";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tlpSearchOperator
            // 
            this.tlpSearchOperator.AutoSize = true;
            this.tlpSearchOperator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpSearchOperator.ColumnCount = 1;
            this.tlpSearchOperator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearchOperator.Controls.Add(this.gbTimePeriod, 0, 0);
            this.tlpSearchOperator.Controls.Add(this.grpChanges, 0, 2);
            this.tlpSearchOperator.Controls.Add(this.gbOperator, 0, 1);
            this.tlpSearchOperator.Controls.Add(this.tlpButtons, 0, 3);
            this.tlpSearchOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearchOperator.Location = new System.Drawing.Point(0, 0);
            this.tlpSearchOperator.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSearchOperator.Name = "tlpSearchOperator";
            this.tlpSearchOperator.Padding = new System.Windows.Forms.Padding(15);
            this.tlpSearchOperator.RowCount = 4;
            this.tlpSearchOperator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSearchOperator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSearchOperator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearchOperator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSearchOperator.Size = new System.Drawing.Size(454, 784);
            this.tlpSearchOperator.TabIndex = 2;
            // 
            // tlpButtons
            // 
            this.tlpButtons.AutoSize = true;
            this.tlpButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpButtons.ColumnCount = 2;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpButtons.Controls.Add(this.btnCancel, 1, 0);
            this.tlpButtons.Controls.Add(this.btnSearchOperator, 0, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(15, 746);
            this.tlpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 1;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpButtons.Size = new System.Drawing.Size(424, 23);
            this.tlpButtons.TabIndex = 1;
            // 
            // SearchOperator
            // 
            this.AcceptButton = this.btnSearchOperator;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(454, 784);
            this.Controls.Add(this.tlpSearchOperator);
            this.Name = "SearchOperator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Søg i operatørlog";
            this.gbTimePeriod.ResumeLayout(false);
            this.gbTimePeriod.PerformLayout();
            this.tlpTimePeriod.ResumeLayout(false);
            this.tlpTimePeriod.PerformLayout();
            this.gbOperator.ResumeLayout(false);
            this.gbOperator.PerformLayout();
            this.tlpOperator.ResumeLayout(false);
            this.tlpOperator.PerformLayout();
            this.grpChanges.ResumeLayout(false);
            this.grpChanges.PerformLayout();
            this.tlpChanges.ResumeLayout(false);
            this.tlpChanges.PerformLayout();
            this.tlpSelection.ResumeLayout(false);
            this.tlpSearchParameters.ResumeLayout(false);
            this.tlpSearchParameters.PerformLayout();
            this.tlpSearchOperator.ResumeLayout(false);
            this.tlpSearchOperator.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container passed to each UniLockComboBox constructor and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbTimePeriod;
        private System.Windows.Forms.GroupBox gbOperator;
        /// <summary>
        /// Standalone operator selector with no checkbox. It is saved and restored under the Long1
        /// field kind.
        /// </summary>
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxSearchOperator;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Root of the select-all and deselect-all walk. It holds only tlpChanges directly, so the
        /// checkboxes are found through recursion.
        /// </summary>
        private System.Windows.Forms.GroupBox grpChanges;
        private System.Windows.Forms.CheckBox cbOperatorLoginOrOut;
        private System.Windows.Forms.CheckBox cbSettings;
        private System.Windows.Forms.CheckBox cbDASGroup;
        private System.Windows.Forms.CheckBox cbOperator;
        private System.Windows.Forms.CheckBox cbLocation;
        private System.Windows.Forms.CheckBox cbSpecialDayCalendar;
        private System.Windows.Forms.CheckBox cbSecurityLevel;
        private System.Windows.Forms.CheckBox cbTimeTable;
        private System.Windows.Forms.CheckBox cbGroup;
        private System.Windows.Forms.CheckBox cbKPoint;
        private System.Windows.Forms.CheckBox cbPerson;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxDASGroup;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxOperator;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxLocation;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxSpecialDayCalendar;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxSecurityLevel;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxTimetable;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxGroup;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxPerson;
        private System.Windows.Forms.Button btnSearchOperator;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Button btnSelectAll;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxKPoint;
        /// <summary>
        /// The time half of the "to" bound. Its checkbox state becomes the Long1 flag on the
        /// ToDateTime parameter.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtToDateTime;
        /// <summary>
        /// The date half of the "to" bound. Its checkbox state becomes the Active flag on the
        /// ToDateTime parameter.
        /// </summary>
        private Syvoto.UniLock.Common.UnilockControls.ULDateTimePicker2 dtToDate;
        /// <summary>
        /// The time half of the "from" bound, combined with dtFromDate when the criteria are
        /// collected.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtFromDateTime;
        private Syvoto.UniLock.Common.UnilockControls.ULDateTimePicker2 dtFromDate;
        /// <summary>
        /// Checkbox-only category with no combobox. Its checked state is sent as both the value and
        /// the active flag.
        /// </summary>
        private CheckBox cbOperatorControl;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxSharedExceptions;
        private CheckBox cbSharedExceptions;
        private CheckBox cbAreas;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxAreas;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxOperatorGroup;
        private CheckBox cbOperatorGroup;
        private TableLayoutPanel tlpTimePeriod;
        private TableLayoutPanel tlpOperator;
        private TableLayoutPanel tlpChanges;
        private TableLayoutPanel tlpSelection;
        /// <summary>
        /// Fifteen-row grid of category checkboxes and their combos, nested inside tlpChanges.
        /// </summary>
        private TableLayoutPanel tlpSearchParameters;
        private TableLayoutPanel tlpSearchOperator;
        private TableLayoutPanel tlpButtons;

        #endregion
    }
}
