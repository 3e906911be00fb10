/*
 * An editor for operator groups built on ObjectBase. The constructor builds one grid row per right
 * of the default rights tree and tags each row with its tree node. PopulateForEdit maps a group's
 * stored rights onto those rows by parent and own object type, and shows the members by name.
 * CollectRights and OnAccept go the other way: they turn the chosen texts back into rights, check
 * them against the current operator and save. Member names come from a separate operator OID
 * dictionary, which is reloaded whenever an operator changes elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Operators;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The operator groups: the rights the group gives (one row per right of the editor's rights
    /// tree: none, view or all) and the operators in it. An operator who is not an administrator
    /// cannot give a group more rights than the operator holds.
    /// </summary>
    public partial class ObjectOperatorGroups : ObjectBase
    {
        /// <summary>
        /// The three texts of the access combo. TextFromRight and RightFromText map them to
        /// AccessRight.None, Limited and All, so they must match the combo items exactly.
        /// </summary>
        private const string RightNone = "Ingen";
        private const string RightView = "Se";
        private const string RightAll = "Ret";

        private DomOperatorGroup m_EditGroup;
        /// <summary>
        /// Maps operator OIDs to names for the member list; LoadAdditionalOidDictionaries replaces
        /// a null result with an empty dictionary.
        /// </summary>
        private dbOIDDictionary m_Operators = new dbOIDDictionary();
        /// <summary>
        /// Supplies both the rights tree that builds the grid rows and the CompareRights check used
        /// before saving.
        /// </summary>
        private readonly CurrentOperatorRights m_CurrentOperatorRights = new CurrentOperatorRights();

        public ObjectOperatorGroups()
        {
            InitializeComponent();
            SubObjectType = UniLockObjectType.OperatorGroup;
            // The items are added before any row, so the RightNone value each row starts with is
            // already a valid combo item.
            colAccess.Items.AddRange(RightNone, RightView, RightAll);

            // One row per right below the root of the rights tree, in the tree's order.
            foreach (var right in m_CurrentOperatorRights.DefaultRightsTree.GetAllRightsList())
            {
                // The area column shows the parent's name, or stays blank for a right with no
                // parent. The Tag keeps the tree node so that loading and saving can read its
                // object types.
                int index = dgvRights.Rows.Add(right.Parent?.Name ?? string.Empty, right.Name, RightNone);
                dgvRights.Rows[index].Tag = right;
            }
        }

        #region Events

        protected override void OnLoad(EventArgs eventArgs)
        {
            LoadWindowSettings(UniLockObjectType.OperatorGroup);
            base.OnLoad(eventArgs);
        }

        protected override void CustomiseBaseControls()
        {
            tabControl_Base1.TabPages.Remove(tpObjectTreeAll);
        }

        private void ObjectOperatorGroupsShown(object sender, EventArgs e)
        {
            m_Populating = true;
            SetupButtonHandlers();

            // Operators are loaded before the list is filled, so member names can be resolved when
            // the first group is selected below.
            var dbRes = LoadAdditionalOidDictionaries();
            if (!dbRes.IsOkOrEmptyResult)
                ShowMessageBox(UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            dbRes = PopulateObjectNavigationCtrls();
            if (!dbRes.IsOkOrEmptyResult)
                ShowMessageBox(UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            SetTabControlStatus();
            m_Populating = false;

            // A JumpOID of 0, or one not in the list, falls back to the first group.
            if (JumpOID == 0 || !SelectObject(JumpOID))
                SelectFirstObject();
        }

        private void OnControlChanged(object sender, EventArgs e)
        {
            // Grid value changes and note edits both go through the base dirty check.
            OnDirtyCheck(sender, e);
        }

        private void DgvRightsCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The combo's choice is committed at once, so the change marks the group dirty.
            if (dgvRights.IsCurrentCellDirty)
                dgvRights.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>Operators made, renamed or deleted elsewhere show in the member list.</summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);
            if (objectType != UniLockObjectType.Operator)
                return;

            // Member names are refreshed for every kind of operator change.
            LoadAdditionalOidDictionaries();
            // The group on screen is shown again only when it has no unsaved changes.
            if (m_EditGroup != null && m_ObjectPersisted && !IsDirty)
                PopulateForEdit(m_EditGroup.OID, true, out _);
        }

        #endregion

        #region Populate

        protected override UniLockDBResult GetOidDictionary()
        {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.OperatorGroup);
        }

        protected override UniLockDBResult LoadAdditionalOidDictionaries()
        {
            var dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Operators, UniLockObjectType.Operator);
            // A null dictionary from the service becomes an empty one, so the member loop in
            // PopulateForEdit always has something to look names up in; the service result is
            // still returned unchanged.
            if (m_Operators == null)
                m_Operators = new dbOIDDictionary();
            return dbRes;
        }

        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditGroup;
        }

        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // The source is taken before m_EditGroup is replaced; after that the current group
            // would be the new, empty one.
            var source = copyStateFromCurrentSet ? m_EditGroup : null;
            // Every new group is a UniLock group with a fresh Guid; CollectRights later stamps
            // that Guid onto each right.
            m_EditGroup = new DomOperatorGroup { GroupType = OperatorGroupType.UniLock, Guid = Guid.NewGuid() };
            if (source != null)
            {
                // A copy gets the rights but no members; the operators stay in their own group.
                m_EditGroup.OperatorRights = source.OperatorRights.Select(r => new DomOperatorRight
                {
                    RightObjectType = r.RightObjectType,
                    SubRightObjectType = r.SubRightObjectType,
                    AccessRight = r.AccessRight,
                }).ToList();
                m_EditGroup.Note = source.Note;
            }
            // Always succeeds: new groups and copies are both allowed.
            return true;
        }

        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.OK;
            // The caller's m_Populating is saved and restored in finally, so a call made while the
            // window is already populating does not clear the flag early.
            var populating = m_Populating;
            try
            {
                m_Populating = true;
                // Without a fetch, the group already in m_EditGroup, such as a new or copied one,
                // is shown as it is.
                if (fetchFromServer && oid != 0)
                {
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_OperatorGroup(oid, out m_EditGroup);
                    if (!dbRes.IsOk || m_EditGroup == null)
                    {
                        SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"OID={oid}  UniLockDBRes  {dbRes}"));
                        return false;
                    }
                }

                foreach (DataGridViewRow row in dgvRights.Rows)
                {
                    var treeRight = (OperatorTreeRight)row.Tag;
                    // A row for node X under parent P matches a stored right whose RightObjectType
                    // is P's type and whose SubRightObjectType is X's. A row with no parent never
                    // matches.
                    var right = m_EditGroup.OperatorRights.FirstOrDefault(r => treeRight.Parent != null
                                                                               && r.RightObjectType == treeRight.Parent.ObjectType
                                                                               && r.SubRightObjectType == treeRight.ObjectType);
                    // A row with no matching stored right shows RightNone.
                    row.Cells[colAccess.Index].Value = TextFromRight(right?.AccessRight ?? AccessRight.None);
                }

                lbMembers.Items.Clear();
                foreach (var member in m_EditGroup.Members)
                {
                    string name;
                    // An OID missing from the operator dictionary is shown as its number.
                    lbMembers.Items.Add(m_Operators.Elements.TryGetValue(member, out name) ? name : member.ToString());
                }

                // The built-in groups are kept by the program.
                dgvRights.ReadOnly = m_EditGroup.GroupType == OperatorGroupType.BuiltIn;
                // A null note shows as an empty box.
                textBox_Notat.Text = m_EditGroup.Note ?? string.Empty;
                PopulateTimeStamps();
                // Cleared last, because filling the cells and the note box above can raise change
                // events.
                IsDirty = false;
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while filling is traced and reported as false; dbRes keeps its last
                // value.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"));
                return false;
            }
            finally
            {
                m_Populating = populating;
            }
        }

        private static string TextFromRight(AccessRight right)
        {
            switch (right)
            {
                case AccessRight.All:
                    return RightAll;
                case AccessRight.Limited:
                    return RightView;
                default:
                    // Every other value, including None, shows as RightNone.
                    return RightNone;
            }
        }

        private static AccessRight RightFromText(object text)
        {
            // A null cell value or an unknown text becomes AccessRight.None, so such a row gives
            // no right.
            switch (text as string)
            {
                case RightAll:
                    return AccessRight.All;
                case RightView:
                    return AccessRight.Limited;
                default:
                    return AccessRight.None;
            }
        }

        #endregion

        #region Persistence

        /// <summary>The rights chosen in the grid, one per row that gives any.</summary>
        private List<DomOperatorRight> CollectRights()
        {
            var rights = new List<DomOperatorRight>();
            foreach (DataGridViewRow row in dgvRights.Rows)
            {
                var treeRight = (OperatorTreeRight)row.Tag;
                var accessRight = RightFromText(row.Cells[colAccess.Index].Value);
                // Only rows with a parent that grant View or All are stored. For example, if every
                // row is set to Ingen, the list is empty.
                if (treeRight.Parent == null || accessRight == AccessRight.None)
                    continue;

                rights.Add(new DomOperatorRight
                {
                    OperatorGroupId = m_EditGroup.Guid,
                    RightObjectType = treeRight.Parent.ObjectType,
                    SubRightObjectType = treeRight.ObjectType,
                    AccessRight = accessRight,
                });
            }
            return rights;
        }

        internal override UniLockDBResult OnAccept(object sender, EventArgs e)
        {
            // A saved group with no changes returns OK without calling the server.
            if (m_ObjectPersisted && !IsDirty)
                return UniLockDBResult.OK;

            // An empty or whitespace-only name is refused before any rights are checked.
            if (string.IsNullOrWhiteSpace(tbObjectName.Text))
            {
                ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return UniLockDBResult.Error;
            }

            var rights = CollectRights();
            // CompareRights removes from the list it gets, so it checks a copy.
            if (!m_CurrentOperatorRights.CompareRights(new List<DomOperatorRight>(rights)))
            {
                // The save is refused as a whole; the grid keeps its choices so they can be
                // lowered.
                ShowMessageBox(AdgangsEditorResources.Global_NoRightsForThis, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return UniLockDBResult.Error;
            }

            // The group object is changed only after both checks pass, so a refused save leaves
            // its name, rights and note as they were.
            m_EditGroup.ObjectName = tbObjectName.Text;
            m_EditGroup.OperatorRights = rights;
            m_EditGroup.Note = textBox_Notat.Text;

            long oid;
            var res = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_OperatorGroup(out oid, SessionInfo, m_EditGroup);
            if (res.IsOk)
            {
                // On success the new OID is stored, the group counts as persisted, and its entry
                // in the navigation list takes the saved name.
                m_EditGroup.OID = oid;
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                m_SelectedObject.Change(oid, m_EditGroup.ObjectName);
                IsDirty = false;
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                // IsDirty and m_ObjectPersisted keep their values, so the same edits can be saved
                // again.
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Accept, res, m_EditGroup);
            }
            return res;
        }

        protected override void OnDelete(object sender, EventArgs e)
        {
            if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted)
                return;

            // Failure is judged only by the returned object being null or carrying an Exception.
            var started = ULServiceClient.UniqueInstance.Data.DeletePersistedULObjects(new List<long> { m_EditGroup.OID }, SessionInfo, false, false);
            if (started == null || started.Exception != null)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"OID={m_EditGroup.OID}  {started?.Exception}"));
                // No result code comes back from this call, so a generic Error is reported.
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, UniLockDBResult.Error, m_EditGroup);
                return;
            }
            PostDeleteObject(m_EditGroup.OID);
        }

        #endregion
    }
}
