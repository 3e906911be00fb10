/*
 * A read-and-delete window for departments built on ObjectBase. When the window is shown, it fills
 * the navigation list from the department OID dictionary, then selects the jump target or the
 * first entry. Each selection loads that department from the server into m_EditDepartment, and its
 * created and changed times fill the two value labels. Delete sends that same loaded object to the
 * data service and, on success, passes its OID to PostDeleteObject.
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
    /// The departments: lists them, shows each one and deletes it. The data service has no call
    /// that stores a department, so the window creates and renames none (its create, copy and save
    /// buttons are hidden).
    /// </summary>
    public partial class ObjectDepartment : ObjectBase
    {
        /// <summary>
        /// Filled only by the server load in PopulateForEdit; OnDelete returns early while it is
        /// null.
        /// </summary>
        private dbBaseTypeDOM m_EditDepartment;

        public ObjectDepartment()
        {
            InitializeComponent();
            SubObjectType = UniLockObjectType.Department;
        }

        protected override void OnLoad(EventArgs eventArgs)
        {
            LoadWindowSettings(UniLockObjectType.Department);
            base.OnLoad(eventArgs);
        }

        protected override void CustomiseBaseControls()
        {
            // Only the plain object list stays; the all-objects tree tab is removed.
            tabControl_Base1.TabPages.Remove(tpObjectTreeAll);
        }

        public override void SetOperatorRights(AccessRight accessRight)
        {
            base.SetOperatorRights(accessRight);
            // Runs after base.SetOperatorRights, so these settings are the last word whatever
            // access right is passed.
            toolStripButton_Base_Add.Visible = toolStripButton_Base_AddEqual.Visible = false;
            toolStripButton_Base_Accept.Visible = toolStripButton_Base_Undo.Visible = false;
            tbObjectName.ReadOnly = true;
        }

        private void ObjectDepartmentShown(object sender, EventArgs e)
        {
            m_Populating = true;
            SetupButtonHandlers();
            // The same hiding is done here as in SetOperatorRights, so the buttons stay hidden
            // whichever of the two runs last.
            toolStripButton_Base_Add.Visible = toolStripButton_Base_AddEqual.Visible = false;
            toolStripButton_Base_Accept.Visible = toolStripButton_Base_Undo.Visible = false;
            tbObjectName.ReadOnly = true;

            var dbRes = PopulateObjectNavigationCtrls();
            // An empty result is not an error: a system with no departments just shows an empty
            // list.
            if (!dbRes.IsOkOrEmptyResult)
                ShowMessageBox(UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            m_Populating = false;
            // A JumpOID of 0 means no target, and a target that SelectObject cannot find also
            // falls back to the first object.
            if (JumpOID == 0 || !SelectObject(JumpOID))
                SelectFirstObject();
        }

        protected override UniLockDBResult GetOidDictionary()
        {
            // Fills the base class's m_OidDictionary through the out parameter.
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.Department);
        }

        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditDepartment;
        }

        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // Returning false refuses every new or copied department.
            return false;
        }

        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.OK;
            // With no server fetch or with OID 0 there is nothing to show.
            if (!fetchFromServer || oid == 0)
                return false;

            dbRes = ULServiceClient.UniqueInstance.Data.LoadPersistedULObject(oid, out m_EditDepartment);
            if (!dbRes.IsOk || m_EditDepartment == null)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"OID={oid}  UniLockDBRes  {dbRes}"));
                return false;
            }

            // DateTime.MinValue counts as unset and shows blank; otherwise "g" gives the short
            // date and time of the current culture.
            lblCreatedValue.Text = m_EditDepartment.CreatedTime == DateTime.MinValue ? string.Empty : m_EditDepartment.CreatedTime.ToString("g");
            lblChangedValue.Text = m_EditDepartment.UpdatedTime == DateTime.MinValue ? string.Empty : m_EditDepartment.UpdatedTime.ToString("g");
            PopulateTimeStamps();
            return true;
        }

        protected override void OnDelete(object sender, EventArgs e)
        {
            // Any failing condition ends the delete without a message; the confirm dialog is shown
            // only after the rights check passes.
            if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted || m_EditDepartment == null)
                return;

            var res = ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(SessionInfo, m_EditDepartment, true);
            if (res.IsOk)
            {
                PostDeleteObject(m_EditDepartment.OID);
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                // The department stays selected and loaded, so the delete can be tried again.
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, res, m_EditDepartment);
            }
        }
    }
}
