/*
 * Lets the user edit operators in a form built on ObjectBase. The Shown handler loads the operator
 * groups and the navigation, then selects either the requested object or the first one. Selecting
 * an operator runs PopulateForEdit, which loads the DomOperator into m_EditOperator and fills the
 * login, auto-logout, type, note and group controls; it sets m_Populating while it fills them and
 * clears IsDirty at the end. Every edit control reports to OnControlChanged. OnAccept copies the
 * controls back into m_EditOperator and saves it through the service client, and OnDelete removes
 * the stored operator unless it is the one signed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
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
    /// The operators: who may sign in to the editor (login name and password), when they are
    /// signed out by themselves, and which operator groups (and so which rights) they belong to.
    /// </summary>
    public partial class ObjectOperators : ObjectBase
    {
        /// <summary>
        /// The operator being edited. CreateNewObjectsSet or a server load in PopulateForEdit
        /// replaces it, OnAccept writes the controls into it and saves it, and OnDelete removes the
        /// object with its OID.
        /// </summary>
        private DomOperator m_EditOperator;
        /// <summary>
        /// Maps the id of each stored operator group to its name and fills the group check list. It
        /// starts empty and LoadAdditionalOidDictionaries replaces a null result with an empty
        /// dictionary, so PopulateForEdit can read Elements without a null check.
        /// </summary>
        private dbOIDDictionary m_OperatorGroups = new dbOIDDictionary();

        public ObjectOperators()
        {
            InitializeComponent();
            SubObjectType = UniLockObjectType.Operator;
        }

        #region Events

        protected override void OnLoad(EventArgs eventArgs)
        {
            // Restores the window settings stored under the operator type before the base load
            // runs.
            LoadWindowSettings(UniLockObjectType.Operator);
            base.OnLoad(eventArgs);
        }

        protected override void CustomiseBaseControls()
        {
            // The navigator tab is not used for operators.
            tabControl_Base1.TabPages.Remove(tpObjectTreeAll);
        }

        private void ObjectOperatorsShown(object sender, EventArgs e)
        {
            // Stays set while the groups and navigation load. PopulateForEdit saves this flag and
            // puts it back, so it is false again by the time the selection below runs.
            m_Populating = true;
            SetupButtonHandlers();

            // A failed load only shows an error and the setup carries on; if the service returned
            // no dictionary, the group list stays empty.
            var dbRes = LoadAdditionalOidDictionaries();
            if (!dbRes.IsOkOrEmptyResult)
                ShowMessageBox(UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            dbRes = PopulateObjectNavigationCtrls();
            if (!dbRes.IsOkOrEmptyResult)
                ShowMessageBox(UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            SetTabControlStatus();
            m_Populating = false;

            // A JumpOID of 0 means no object was asked for. If the requested object cannot be
            // selected, the first object is selected instead.
            if (JumpOID == 0 || !SelectObject(JumpOID))
                SelectFirstObject();
        }

        private void OnControlChanged(object sender, EventArgs e)
        {
            // Every change brings the delay box back in step with the check box, so the delay can
            // be edited only while auto-logout is ticked. The change then goes on to the dirty
            // check.
            nudAutoLogoutDelay.Enabled = cbAutoLogout.Checked;
            OnDirtyCheck(sender, e);
        }

        /// <summary>Operator groups made, renamed or deleted elsewhere show in the group list.</summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);
            if (objectType != UniLockObjectType.OperatorGroup)
                return;

            // Reloads the group names so that the next populate lists the current groups.
            LoadAdditionalOidDictionaries();
            // The operator on screen is shown again only when it has no unsaved changes.
            if (m_EditOperator != null && m_ObjectPersisted && !IsDirty)
                PopulateForEdit(m_EditOperator.OID, true, out _);
        }

        #endregion

        #region Populate

        protected override UniLockDBResult GetOidDictionary()
        {
            // Fills m_OidDictionary with the stored operators for the navigation.
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.Operator);
        }

        protected override UniLockDBResult LoadAdditionalOidDictionaries()
        {
            // The result code is returned unchanged, so the caller still sees a failure even when
            // the dictionary has been replaced with an empty one.
            var dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OperatorGroups, UniLockObjectType.OperatorGroup);
            if (m_OperatorGroups == null)
                m_OperatorGroups = new dbOIDDictionary();
            return dbRes;
        }

        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditOperator;
        }

        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            if (copyStateFromCurrentSet && m_EditOperator != null)
            {
                // A copy keeps the groups and the sign-out setting; it gets its own login.
                m_EditOperator = new DomOperator
                {
                    AutoLogoutEnabled = m_EditOperator.AutoLogoutEnabled,
                    AutoLogoutDelay = m_EditOperator.AutoLogoutDelay,
                    Memberships = new List<long>(m_EditOperator.Memberships),
                    Note = m_EditOperator.Note,
                };
            }
            else
            {
                m_EditOperator = new DomOperator();
            }
            // Both paths produce a UniLock-type operator with a new Guid, so a copy never shares
            // the source's identity. Its OID is set only when OnAccept stores the id the server
            // returns.
            m_EditOperator.OperatorType = OperatorType.UniLock;
            m_EditOperator.Guid = Guid.NewGuid();
            return true;
        }

        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.OK;
            // Keeps the caller's flag and puts it back in finally. A call from the Shown handler,
            // where the flag is already true, leaves it true; a call from ObjectHasChanged leaves
            // it false.
            var populating = m_Populating;
            try
            {
                m_Populating = true;
                // When fetchFromServer is false or oid is 0, the controls are filled from
                // m_EditOperator as it stands, for example a set just made by CreateNewObjectsSet.
                if (fetchFromServer && oid != 0)
                {
                    DomOperatorGroup operatorGroup;
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_Operator(oid, out m_EditOperator, out operatorGroup);
                    // Returns before any control is touched, so the screen keeps showing the
                    // previous operator's values.
                    if (!dbRes.IsOk || m_EditOperator == null)
                    {
                        SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"OID={oid}  UniLockDBRes  {dbRes}"));
                        return false;
                    }
                }

                tbLoginName.Text = m_EditOperator.LoginName ?? string.Empty;
                tbPassword.Text = m_EditOperator.Password ?? string.Empty;
                cbAutoLogout.Checked = m_EditOperator.AutoLogoutEnabled;
                // The stored delay is clamped to the box's range of 1 to 1440, because setting
                // Value outside Minimum and Maximum throws. A stored 0 shows as 1, and 2000 shows
                // as 1440.
                nudAutoLogoutDelay.Value = Math.Max(nudAutoLogoutDelay.Minimum, Math.Min(nudAutoLogoutDelay.Maximum, m_EditOperator.AutoLogoutDelay));
                nudAutoLogoutDelay.Enabled = cbAutoLogout.Checked;
                lblOperatorTypeValue.Text = m_EditOperator.OperatorType.ToString();
                textBox_Notat.Text = m_EditOperator.Note ?? string.Empty;

                // Operators from the directory are kept there: only their groups and note are edited here.
                bool ownLogin = m_EditOperator.OperatorType == OperatorType.UniLock;
                tbLoginName.ReadOnly = tbPassword.ReadOnly = !ownLogin;

                // Rebuilds the list on every populate, sorted by group name. A group is ticked
                // when its key is in Memberships. Each ComboBoxItemOid carries its group id, which
                // OnAccept reads back through Data.
                clbGroups.Items.Clear();
                foreach (var group in m_OperatorGroups.Elements.OrderBy(g => g.Value))
                    clbGroups.Items.Add(new ComboBoxItemOid(group), m_EditOperator.Memberships.Contains(group.Key));

                PopulateTimeStamps();
                // Reset after all the controls are filled, so that their change events during the
                // fill leave the form clean.
                IsDirty = false;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception during the fill is traced and turned into false, and the controls
                // may be left partly filled.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"));
                return false;
            }
            finally
            {
                m_Populating = populating;
            }
        }

        #endregion

        #region Persistence

        internal override UniLockDBResult OnAccept(object sender, EventArgs e)
        {
            // A stored operator with no changes needs no save, and this counts as success.
            if (m_ObjectPersisted && !IsDirty)
                return UniLockDBResult.OK;

            // Both the object name and the login name must be non-blank. If either is blank,
            // nothing is copied into m_EditOperator and Error is returned.
            if (string.IsNullOrWhiteSpace(tbObjectName.Text) || string.IsNullOrWhiteSpace(tbLoginName.Text))
            {
                ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return UniLockDBResult.Error;
            }

            m_EditOperator.ObjectName = tbObjectName.Text;
            m_EditOperator.LoginName = tbLoginName.Text;
            // Stored encrypted with the UniLock key, as the login sends it and the server compares it; the box
            // shows the stored value, which is kept when it is not changed. A blank password stays blank.
            m_EditOperator.Password = tbPassword.Text == (m_EditOperator.Password ?? string.Empty) || string.IsNullOrWhiteSpace(tbPassword.Text)
                ? tbPassword.Text
                : ULEncryption.EncryptWithUniLockKey(tbPassword.Text, true);
            m_EditOperator.AutoLogoutEnabled = cbAutoLogout.Checked;
            m_EditOperator.AutoLogoutDelay = (int)nudAutoLogoutDelay.Value;
            m_EditOperator.Note = textBox_Notat.Text;
            // The ticked items replace the loaded memberships completely, in list order.
            m_EditOperator.Memberships = clbGroups.CheckedItems.OfType<ComboBoxItemOid>().Select(item => item.Data).ToList();

            long oid;
            // On success, the oid from the server marks a new operator as stored, and later saves
            // and deletes use that oid. On failure, m_EditOperator keeps the copied values and
            // IsDirty is left as it was.
            var res = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_Operator(out oid, SessionInfo, m_EditOperator);
            if (res.IsOk)
            {
                m_EditOperator.OID = oid;
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                m_SelectedObject.Change(oid, m_EditOperator.ObjectName);
                IsDirty = false;
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Accept, res, m_EditOperator);
            }
            return res;
        }

        protected override void OnDelete(object sender, EventArgs e)
        {
            // The checks run in order, so the confirmation is asked only after the rights check
            // passes, and an operator that was never stored is left alone.
            if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted)
                return;

            // The signed-in operator cannot delete itself.
            if (m_EditOperator.OID == OperatorSession.SessionInfo.OperatorOID)
            {
                ShowMessageBox(AdgangsEditorResources.Global_NoRightsForThis, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A null result or a result that carries an exception counts as failure. Only
            // otherwise does PostDeleteObject update the window for the removed oid.
            var started = ULServiceClient.UniqueInstance.Data.DeletePersistedULObjects(new List<long> { m_EditOperator.OID }, SessionInfo, false, false);
            if (started == null || started.Exception != null)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"OID={m_EditOperator.OID}  {started?.Exception}"));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, UniLockDBResult.Error, m_EditOperator);
                return;
            }
            PostDeleteObject(m_EditOperator.OID);
        }

        #endregion
    }
}
