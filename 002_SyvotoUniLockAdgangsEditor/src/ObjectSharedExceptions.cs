/*
 * Edits shared exception periods: each is a named time span from a begin to an end, with a note.
 * CreateNewObjectsSet builds a new period holding one exception, either today's whole day or a
 * copy of the current times and note. PopulateForEdit fetches a stored period by database OID and
 * shows PeriodeStart and PeriodeSlut in the two pickers. OnAccept cuts the picked times to whole
 * minutes and refuses an empty name or an end before the begin. It writes the times into the first
 * exception and saves. The Shown handler loads the navigation list and selects JumpOID or the
 * first period.
 */
using System;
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
    /// The shared exception periods: named periods (from a time to a time) that the time tables
    /// share as exceptions. Each holds one exception, as the data import also stores them.
    /// </summary>
    public partial class ObjectSharedExceptions : ObjectBase
    {
        /// <summary>The number of exceptions a shared period's container takes, as the data import makes them.</summary>
        private const int MaxExceptionCount = 50;

        /// <summary>
        /// The period on screen; CreateNewObjectsSet and PopulateForEdit replace it.
        /// </summary>
        private dbSharedExceptionPeriod m_EditPeriod;

        public ObjectSharedExceptions()
        {
            InitializeComponent();
            SubObjectType = UniLockObjectType.SharedExceptions;
        }

        #region Events

        protected override void OnLoad(EventArgs eventArgs)
        {
            // The window's settings are loaded before the base runs its load.
            LoadWindowSettings(UniLockObjectType.SharedExceptions);
            base.OnLoad(eventArgs);
        }

        protected override void CustomiseBaseControls()
        {
            // The window offers no tree of all objects.
            tabControl_Base1.TabPages.Remove(tpObjectTreeAll);
        }

        private void ObjectSharedExceptionsShown(object sender, EventArgs e)
        {
            // The flag is set while the navigation controls are filled. A failure shows an error,
            // but the window still opens.
            m_Populating = true;
            SetupButtonHandlers();

            var dbRes = PopulateObjectNavigationCtrls();
            if (!dbRes.IsOkOrEmptyResult)
                ShowMessageBox(UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            SetTabControlStatus();
            m_Populating = false;

            // A JumpOID of 0, or one that cannot be selected, falls back to the first period.
            if (JumpOID == 0 || !SelectObject(JumpOID))
                SelectFirstObject();
        }

        private void OnControlChanged(object sender, EventArgs e)
        {
            // The pickers and the note box route their changes here, so each edit marks the period
            // dirty.
            OnDirtyCheck(sender, e);
        }

        #endregion

        #region Populate

        protected override UniLockDBResult GetOidDictionary()
        {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.SharedExceptions);
        }

        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditPeriod;
        }

        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // Copying keeps the source times and note; the new period always gets a fresh Guid and
            // no name here.
            var source = copyStateFromCurrentSet ? m_EditPeriod : null;
            m_EditPeriod = new dbSharedExceptionPeriod(MaxExceptionCount) { Guid = Guid.NewGuid() };
            var begin = source != null ? source.PeriodeStart : DateTime.Today;
            // The default span is today's whole day, e.g. 00:00 to 23:59.
            var end = source != null ? source.PeriodeSlut : DateTime.Today.AddDays(1).AddMinutes(-1);
            m_EditPeriod.ExceptionContainer.Add(new dbException(begin, end, string.Empty));
            if (source != null)
                m_EditPeriod.Note = source.Note;
            return true;
        }

        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.OK;
            // The previous flag is restored in finally, so a fill started inside another fill
            // leaves the flag as it was.
            var populating = m_Populating;
            try
            {
                m_Populating = true;
                if (fetchFromServer && oid != 0)
                {
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_DeltUndtagelsesperiode(oid, out m_EditPeriod, DaoUniqueField.DatabaseOID);
                    // A missing period counts as a failure, like a failed result.
                    if (!dbRes.IsOk || m_EditPeriod == null)
                    {
                        SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"OID={oid}  UniLockDBRes  {dbRes}"));
                        return false;
                    }
                }

                // A period without its exception shows today, and is stored with the shown times.
                var begin = m_EditPeriod.ExceptionContainer.Count > 0 ? m_EditPeriod.PeriodeStart : DateTime.Today;
                var end = m_EditPeriod.ExceptionContainer.Count > 0 ? m_EditPeriod.PeriodeSlut : DateTime.Today.AddDays(1).AddMinutes(-1);
                // Values outside the picker's range are clamped first, since setting one would
                // throw.
                SetPicker(dtBegin, begin);
                SetPicker(dtEnd, end);
                textBox_Notat.Text = m_EditPeriod.Note ?? string.Empty;
                // The time stamps' result does not affect the return value.
                PopulateTimeStamps();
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

        private static void SetPicker(DateTimePicker picker, DateTime value)
        {
            // For example, a value earlier than MinDate shows as MinDate, and one past MaxDate
            // shows as MaxDate.
            picker.Value = value < picker.MinDate ? picker.MinDate : value > picker.MaxDate ? picker.MaxDate : value;
        }

        #endregion

        #region Persistence

        internal override UniLockDBResult OnAccept(object sender, EventArgs e)
        {
            if (m_ObjectPersisted && !IsDirty)
                return UniLockDBResult.OK;

            // Minutes are the finest unit of a period.
            var begin = dtBegin.Value.AddSeconds(-dtBegin.Value.Second).AddMilliseconds(-dtBegin.Value.Millisecond);
            // Seconds and milliseconds are dropped, so 08:15:42.500 becomes 08:15:00.000.
            var end = dtEnd.Value.AddSeconds(-dtEnd.Value.Second).AddMilliseconds(-dtEnd.Value.Millisecond);
            // An equal begin and end pass this check.
            if (string.IsNullOrWhiteSpace(tbObjectName.Text) || end < begin)
            {
                ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return UniLockDBResult.Error;
            }

            m_EditPeriod.ObjectName = tbObjectName.Text;
            m_EditPeriod.Note = textBox_Notat.Text;
            // Only the first exception takes the new times; a period without one gets one added.
            if (m_EditPeriod.ExceptionContainer.Count > 0)
            {
                var exception = m_EditPeriod.ExceptionContainer.Elements[0];
                exception.PeriodBegin = begin;
                exception.PeriodEnd = end;
            }
            else
            {
                m_EditPeriod.ExceptionContainer.Add(new dbException(begin, end, string.Empty));
            }

            long oid;
            var res = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_DeltUndtagelsesperiode(SessionInfo, m_EditPeriod, out oid);
            if (res.IsOk)
            {
                m_EditPeriod.OID = oid;
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                // The selection takes the stored OID and name; unlike the person window, nothing
                // is reloaded.
                m_SelectedObject.Change(oid, m_EditPeriod.ObjectName);
                IsDirty = false;
            }
            else
            {
                // Any failed save is traced as a warning and shown to the operator.
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Accept, res, m_EditPeriod);
            }
            return res;
        }

        protected override void OnDelete(object sender, EventArgs e)
        {
            // Checks run in order; an unsaved period returns only after the operator has
            // confirmed.
            if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted)
                return;

            var res = ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(SessionInfo, m_EditPeriod, true);
            if (res.IsOk)
            {
                // Removes the period from the frame by its own OID.
                PostDeleteObject(m_EditPeriod.OID);
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, res, m_EditPeriod);
            }
        }

        #endregion
    }
}
