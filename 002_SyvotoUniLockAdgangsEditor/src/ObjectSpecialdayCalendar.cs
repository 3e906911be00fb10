/*
 * Edits one special day calendar at a time and saves it. The calendar is loaded into, or created
 * as, m_EditCalendar. PopulateForEdit copies it into three tabs: a fixed grid of six special day
 * type names, a grid of periods, and a note. OnAccept validates the period rows, writes the grid
 * contents back into m_EditCalendar and sends it to the server. FillPeriodTypeColumn links the two
 * grids: the period grid's type drop-down lists the special day names as currently typed in the
 * type grid. m_Populating is set while controls are filled, so change handlers that check it skip
 * their work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The special day calendars: the names of the calendar's special day types (A to F) and its
    /// periods, each a span of days with the day type the time tables use for it, either once or
    /// on the same dates every year.
    /// </summary>
    public partial class ObjectSpecialdayCalendar : ObjectBase
    {
        /// <summary>
        /// The order here sets both the row order of the type grid and the letter each type gets in
        /// DefaultTypeName: index 0 is A, index 5 is F.
        /// </summary>
        private static readonly CalendarPeriodType[] SpecialDayTypes =
        {
            CalendarPeriodType.SpecialDayA, CalendarPeriodType.SpecialDayB, CalendarPeriodType.SpecialDayC,
            CalendarPeriodType.SpecialDayD, CalendarPeriodType.SpecialDayE, CalendarPeriodType.SpecialDayF,
        };

        /// <summary>
        /// The calendar being edited. PopulateForEdit replaces it when it fetches from the server,
        /// and CreateNewObjectsSet replaces it for a new calendar. OnAccept writes the grid
        /// contents into it before saving.
        /// </summary>
        private SpecialDayCalendar m_EditCalendar;

        public ObjectSpecialdayCalendar()
        {
            InitializeComponent();
            SubObjectType = UniLockObjectType.SpecialDayCalendar;
            // With a DateTime value type, the grid parses typed text into a DateTime. Text it
            // cannot parse raises DataError, which OnPeriodsDataError handles. The "d" format
            // shows the current culture's short date.
            colBegin.ValueType = colEnd.ValueType = typeof(DateTime);
            colBegin.DefaultCellStyle.Format = colEnd.DefaultCellStyle.Format = "d";
        }

        #region Events

        protected override void OnLoad(EventArgs eventArgs)
        {
            LoadWindowSettings(UniLockObjectType.SpecialDayCalendar);
            base.OnLoad(eventArgs);
        }

        protected override void CustomiseBaseControls()
        {
            tabControl_Base1.TabPages.Remove(tpObjectTreeAll);
        }

        private void ObjectSpecialdayCalendarShown(object sender, EventArgs e)
        {
            // Raised while the setup below fills controls, so guarded handlers such as
            // OnPeriodTypeNameChanged do nothing until it is cleared.
            m_Populating = true;
            SetupButtonHandlers();

            var dbRes = PopulateObjectNavigationCtrls();
            if (!dbRes.IsOkOrEmptyResult)
                ShowMessageBox(UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            SetTabControlStatus();
            m_Populating = false;

            // Without a requested OID, or when that OID cannot be selected, the first calendar in
            // the list is opened instead.
            if (JumpOID == 0 || !SelectObject(JumpOID))
                SelectFirstObject();
        }

        private void OnControlChanged(object sender, EventArgs e)
        {
            OnDirtyCheck(sender, e);
        }

        private void OnPeriodTypeNameChanged(object sender, DataGridViewCellEventArgs e)
        {
            // PopulateForEdit adds each type row before setting its Tag, and it calls
            // FillPeriodTypeColumn itself after the loop. Rebuilding here, which reads every row's
            // Tag, is therefore skipped while populating.
            if (m_Populating)
                return;
            // The period grid's type column shows the names, so it follows a renamed type.
            FillPeriodTypeColumn();
            OnDirtyCheck(sender, e);
        }

        private void OnGridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Check box and combo box cells only commit their value when the edit ends. Committing
            // as soon as the cell is dirty raises CellValueChanged immediately, so the dirty check
            // sees a toggled box or a picked type without the user leaving the cell.
            var grid = (DataGridView)sender;
            if (grid.IsCurrentCellDirty && (grid.CurrentCell is DataGridViewCheckBoxCell || grid.CurrentCell is DataGridViewComboBoxCell))
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void OnPeriodsDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A date that cannot be read stays in edit until it is corrected.
            ShowStatusbarMessage(AdgangsEditorResources.Global_ValueNotValid, 5000);
            // DataGridView also raises this for a type cell whose value is not among colType's
            // items.
            e.Cancel = true;
        }

        private void OnPeriodDefaultValues(object sender, DataGridViewRowEventArgs e)
        {
            // A new period row starts as a single day today, of type Specialdag A, not yearly. Its
            // Tag stays null, so OnAccept stores it as NotLocked unless the box is checked.
            e.Row.Cells[colBegin.Index].Value = DateTime.Today;
            e.Row.Cells[colEnd.Index].Value = DateTime.Today;
            e.Row.Cells[colType.Index].Value = (int)CalendarPeriodType.SpecialDayA;
            e.Row.Cells[colYearly.Index].Value = false;
        }

        #endregion

        #region Populate

        protected override UniLockDBResult GetOidDictionary()
        {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.SpecialDayCalendar);
        }

        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditCalendar;
        }

        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // The source must be taken before m_EditCalendar is replaced. Copying builds new
            // period and type objects, so the two calendars share none. The OID is not copied, and
            // the new Guid makes the copy a separate calendar.
            var source = copyStateFromCurrentSet ? m_EditCalendar : null;
            m_EditCalendar = new SpecialDayCalendar { Guid = Guid.NewGuid() };
            if (source != null)
            {
                m_EditCalendar.Note = source.Note;
                m_EditCalendar.PeriodTypes = source.PeriodTypes.Select(t => new SpecialDayCalendarPeriodType { ObjectName = t.ObjectName, PeriodType = t.PeriodType }).ToList();
                m_EditCalendar.Periods = source.Periods.Select(p => new SpecialDayCalendarPeriod { PeriodBegin = p.PeriodBegin, PeriodEnd = p.PeriodEnd, PeriodType = p.PeriodType, LockedType = p.LockedType }).ToList();
            }
            return true;
        }

        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.OK;
            // The previous flag is restored in the finally block, so a call made during
            // ObjectSpecialdayCalendarShown leaves the flag raised for the rest of that setup.
            var populating = m_Populating;
            try
            {
                m_Populating = true;
                // Without a fetch, or for OID 0, the grids show whatever m_EditCalendar already
                // holds, for example a calendar CreateNewObjectsSet just made.
                if (fetchFromServer && oid != 0)
                {
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_SpecialdagsKalender(oid, out m_EditCalendar);
                    if (!dbRes.IsOk || m_EditCalendar == null)
                    {
                        SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"OID={oid}  UniLockDBRes  {dbRes}"));
                        return false;
                    }
                }

                dgvPeriodTypes.Rows.Clear();
                // All six types always get a row, even those the calendar has no entry for. The
                // key column shows the default name, the name column shows the stored name or
                // empty, and the Tag keeps the enum value that OnAccept maps back.
                foreach (var dayType in SpecialDayTypes)
                {
                    var periodType = m_EditCalendar.PeriodTypes.FirstOrDefault(t => t.PeriodType == dayType);
                    int index = dgvPeriodTypes.Rows.Add(DefaultTypeName(dayType), periodType?.ObjectName ?? string.Empty);
                    dgvPeriodTypes.Rows[index].Tag = dayType;
                }
                FillPeriodTypeColumn();

                dgvPeriods.Rows.Clear();
                foreach (var period in m_EditCalendar.Periods.OrderBy(p => p.PeriodBegin))
                {
                    // The check box shows only whether the period is LockedOnDate. The Tag keeps
                    // the stored kind so OnAccept can preserve any other kind.
                    int index = dgvPeriods.Rows.Add(period.PeriodBegin, period.PeriodEnd, (int)period.PeriodType, period.LockedType == CalendarPeriodLockedType.LockedOnDate);
                    dgvPeriods.Rows[index].Tag = period.LockedType;
                }

                textBox_Notat.Text = m_EditCalendar.Note ?? string.Empty;
                PopulateTimeStamps();
                // Filling the note raises TextChanged and so the dirty check, so the flag is reset
                // once the form matches the loaded calendar.
                IsDirty = false;
                return true;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"));
                return false;
            }
            finally
            {
                m_Populating = populating;
            }
        }

        private static string DefaultTypeName(CalendarPeriodType dayType)
        {
            // The letter is 'A' plus the type's position in SpecialDayTypes. For example,
            // SpecialDayC is at index 2, which gives 'C' and "Specialdag C".
            return "Specialdag " + (char)('A' + Array.IndexOf(SpecialDayTypes, dayType));
        }

        /// <summary>The day types a period can have: the week days and the special days under their names.</summary>
        private void FillPeriodTypeColumn()
        {
            var items = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>((int)CalendarPeriodType.NormalDay, "Normal dag"),
                new KeyValuePair<int, string>((int)CalendarPeriodType.Monday, "Mandag"),
                new KeyValuePair<int, string>((int)CalendarPeriodType.Tuesday, "Tirsdag"),
                new KeyValuePair<int, string>((int)CalendarPeriodType.Wednesday, "Onsdag"),
                new KeyValuePair<int, string>((int)CalendarPeriodType.Thursday, "Torsdag"),
                new KeyValuePair<int, string>((int)CalendarPeriodType.Friday, "Fredag"),
                new KeyValuePair<int, string>((int)CalendarPeriodType.Saturday, "Lørdag"),
                new KeyValuePair<int, string>((int)CalendarPeriodType.Sunday, "Søndag"),
            };
            foreach (DataGridViewRow row in dgvPeriodTypes.Rows)
            {
                var name = row.Cells[colTypeName.Index].Value as string;
                // A blank name falls back to the key column's default. A type B named "Helligdag"
                // is listed as "Helligdag", and a blank one as "Specialdag B".
                items.Add(new KeyValuePair<int, string>((int)(CalendarPeriodType)row.Tag, string.IsNullOrWhiteSpace(name) ? (string)row.Cells[colTypeKey.Index].Value : name));
            }
            colType.DataSource = items;
            colType.ValueMember = "Key";
            colType.DisplayMember = "Value";
            // The values are ints, so they match the ints placed in the cells by
            // OnPeriodDefaultValues and PopulateForEdit.
            colType.ValueType = typeof(int);
        }

        #endregion

        #region Persistence

        internal override UniLockDBResult OnAccept(object sender, EventArgs e)
        {
            // A saved calendar with no changes needs no round trip.
            if (m_ObjectPersisted && !IsDirty)
                return UniLockDBResult.OK;

            // Ends the cell being edited so that its value is read below.
            dgvPeriods.EndEdit();
            var periods = new List<SpecialDayCalendarPeriod>();
            // Rows are collected into a local list, and the type names are applied only after the
            // loop. The first invalid row therefore returns Error before m_EditCalendar has been
            // changed at all.
            foreach (DataGridViewRow row in dgvPeriods.Rows)
            {
                if (row.IsNewRow)
                    continue;

                // A cell that holds no DateTime, such as an empty one, yields null here and fails
                // the check below.
                var begin = row.Cells[colBegin.Index].Value as DateTime?;
                var end = row.Cells[colEnd.Index].Value as DateTime?;
                // A period needs both ends, and may not end before it begins.
                if (begin == null || end == null || end.Value.Date < begin.Value.Date || row.Cells[colType.Index].Value == null)
                {
                    ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return UniLockDBResult.Error;
                }

                // Checked saves LockedOnDate. Unchecked keeps a stored kind other than
                // LockedOnDate. Unchecked on a row loaded as LockedOnDate, or on a new row, saves
                // NotLocked.
                var yearly = row.Cells[colYearly.Index].Value as bool? == true;
                var storedLockedType = row.Tag as CalendarPeriodLockedType?;
                periods.Add(new SpecialDayCalendarPeriod
                {
                    SpecialDayCalendarOid = m_EditCalendar.OID,
                    PeriodBegin = begin.Value.Date,
                    PeriodEnd = end.Value.Date,
                    PeriodType = (CalendarPeriodType)(int)row.Cells[colType.Index].Value,
                    // A stored kind the check box does not show is kept while the box is unchanged.
                    LockedType = yearly ? CalendarPeriodLockedType.LockedOnDate
                        : storedLockedType.HasValue && storedLockedType.Value != CalendarPeriodLockedType.LockedOnDate ? storedLockedType.Value : CalendarPeriodLockedType.NotLocked,
                });
            }

            foreach (DataGridViewRow row in dgvPeriodTypes.Rows)
            {
                var dayType = (CalendarPeriodType)row.Tag;
                var name = (row.Cells[colTypeName.Index].Value as string ?? string.Empty).Trim();
                var periodType = m_EditCalendar.PeriodTypes.FirstOrDefault(t => t.PeriodType == dayType);
                // An entry is created only for a type that has a name. An existing entry is still
                // updated when its name is cleared, so it is saved with an empty name.
                if (periodType == null && name.Length > 0)
                    m_EditCalendar.PeriodTypes.Add(periodType = new SpecialDayCalendarPeriodType { PeriodType = dayType, SpecialDayCalendarOid = m_EditCalendar.OID });
                if (periodType != null)
                    periodType.ObjectName = name;
            }

            m_EditCalendar.ObjectName = tbObjectName.Text;
            m_EditCalendar.Periods = periods;
            m_EditCalendar.Note = textBox_Notat.Text;

            long oid;
            var res = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_Specialdagskalender(SessionInfo, m_EditCalendar, out oid);
            if (res.IsOk)
            {
                // A new calendar receives its server-assigned OID here, so the next save updates
                // it instead of creating another one.
                m_EditCalendar.OID = oid;
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                m_SelectedObject.Change(oid, m_EditCalendar.ObjectName);
                IsDirty = false;
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Accept, res, m_EditCalendar);
            }
            return res;
        }

        protected override void OnDelete(object sender, EventArgs e)
        {
            // Deletion stops if the operator may not delete, if the user declines, or if the
            // calendar was never saved. Note that the confirmation is asked before the saved
            // check.
            if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted)
                return;

            // A null result or one carrying an exception counts as failure, and PostDeleteObject
            // is then not called.
            var started = ULServiceClient.UniqueInstance.Data.DeletePersistedULObjects(new List<long> { m_EditCalendar.OID }, SessionInfo, false, false);
            if (started == null || started.Exception != null)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"OID={m_EditCalendar.OID}  {started?.Exception}"));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, UniLockDBResult.Error, m_EditCalendar);
                return;
            }
            PostDeleteObject(m_EditCalendar.OID);
        }

        #endregion
    }
}
