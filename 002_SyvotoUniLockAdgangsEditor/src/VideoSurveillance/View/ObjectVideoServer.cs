/*
 * Edits video server records in a form built on ObjectBase, which provides the navigation list,
 * toolbar and persistence flow that the overrides here plug into. When a server is loaded or
 * added, MVCHandler asks CameraManufactorerFactory for a manufacturer-specific view, view model
 * and controller, wires their events, and places the view on the Video tab. After that, saving,
 * deleting, undoing and name or note edits go through the controller, while the view model holds
 * the selected server. The m_Populating, m_ObjectPersisted and IsDirty flags are shared by every
 * handler and decide which toolbar buttons AdjustPersistenceButtons enables. MVCHandler must run
 * before any controller call, so PopulateForEdit runs it on every load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Search;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.UniLockVideo;
using VideoOS.Platform;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// Editor window for VideoServer objects, which overrides the ObjectBase hooks for loading,
    /// saving, adding, deleting and undoing.
    /// </summary>
    public class ObjectVideoServer : ObjectBase
    {
        #region Member Variables
        /// <summary>
        /// Created once and passed to the factory on every manufacturer switch, so all MVC triples
        /// share the same view container.
        /// </summary>
        private readonly VideoServerViewContainer m_VideoServerViews;
        /// <summary>
        /// Together with m_View and m_ViewModel, replaced as a set by MVCHandler; all three stay
        /// null until the first server is loaded or added.
        /// </summary>
        private IVideoServerController m_VideoServerController;
        private ICameraManufactorerMVCFactory m_CameraManufactorerMvcFactory;
        private IVideoServerView m_View;
        private IVideoServerViewModel m_ViewModel;
        /// <summary>
        /// Copied from the session right of the tab page whose ObjectType is Camera (tpVideo);
        /// ReadOnly or NoAccess disables the manufacturer view's controls in MVCHandler and
        /// PopulateForEdit.
        /// </summary>
        private AccessRight m_AddDeleteRight;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ObjectVideoServer()
        {
            // Runs first so the designer controls exist before anything else touches them.
            InitializeComponent();

            m_VideoServerViews = new VideoServerViewContainer();

            // Marks the window as handling VideoServer objects, the same type used for window
            // settings and the OID dictionary.
            this.SubObjectType = UniLockObjectType.VideoServer;
        }

        #endregion

        #region Overridden methods

        protected override void OnLoad(EventArgs e)
        {
            // Settings are loaded before base.OnLoad runs, so the stored layout is in place when
            // the base load logic executes.
            LoadWindowSettings(UniLockObjectType.VideoServer);
            base.OnLoad(e);
        }

        /// <summary>
        /// Wired to the Shown event in InitializeComponent, so navigation data is fetched only
        /// after the window is visible.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            SetupButtonHandlers();
            // A failed navigation load only shows an error; setup continues so the window stays
            // usable.
            if (this.PopulateObjectNavigationCtrls() != UniLockDBResult.OK)
                base.ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace12 + " ObjectVideoServer:OnLoad", Common.UnilockCommonResources.UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            SetTabControlStatus();
            // Nothing unsaved exists at start, so the form counts as persisted, which lets
            // AdjustPersistenceButtons enable Delete and AddEqual.
            m_ObjectPersisted = true;

            // A positive JumpOID opens that object directly; otherwise the first object in the
            // list is selected.
            if (JumpOID > 0)
                MoveToObject(JumpOID);
            else
                SelectFirstObject();
        }

        protected override void OnSearch(object sender, EventArgs e)
        {
            // Closes any earlier search window first, so only one search window is open for this
            // form at a time.
            CloseSearchWindow();
            var searchWindow = new ObjectSearchBase(this, "Søgenavn, Hostnavn og Noter", this.Icon);
            searchWindow.Show(this);
        }

        /// <summary>
        /// Applies the current session's per-tab rights to the tab pages of the first TabControl in
        /// splitContainer2.Panel2, which is tcVideoServer.
        /// </summary>
        public override void SetOperatorRights(AccessRight accessRight)
        {
            try
            {
                // Access rights for the individual tab pages.
                var tabControls = splitContainer2.Panel2.Controls.OfType<TabControl>();
                if (tabControls != null && tabControls.Any())
                {
                    var tabPages = tabControls.First().Controls.OfType<UniLockTabPage>();
                    // Get access rights from the current session for the tab pages.
                    var tabPageRights = OperatorSession.CurrentSession.Permissions.GetTabPageRight((UniLockObjectType)WindowNumber);
                    foreach (UniLockTabPage tabPage in tabPages)
                    {
                        // SingleOrDefault returns a default pair when no right matches the page's
                        // ObjectType, so Value is then the enum's default. Duplicate keys make it
                        // throw, and the surrounding catch stops processing the remaining pages.
                        AccessRight sessionRight = tabPageRights.SingleOrDefault(n => n.Key == tabPage.ObjectType).Value;
                        // Only the Camera page, tpVideo, feeds m_AddDeleteRight; the Note page is
                        // handled only by the branches below.
                        if (tabPage.ObjectType == UniLockObjectType.Camera)
                            m_AddDeleteRight = sessionRight;
                        
                        // remove all controls + set text & icon
                        if (sessionRight == AccessRight.NoAccess || sessionRight == AccessRight.Denied)
                        {
                            // NoAccess and Denied empty the page completely instead of disabling
                            // it.
                            tabPage.Controls.Clear();
                            SetTextAndIcon(tabPage, sessionRight);
                        }
                        // disable controls + set text & icon
                        else if (sessionRight == AccessRight.ReadOnly)
                        {
                            // ReadOnly also locks the object name box, although the box lives
                            // outside the tab page.
                            tbObjectName.Enabled = false;
                            foreach (Control tabPageCtrl in tabPage.Controls)
                            {
                                tabPageCtrl.Enabled = false;
                                // Each disabled control is moved down 10 pixels. A right other
                                // than the three checked leaves the page unchanged.
                                tabPageCtrl.Top = tabPageCtrl.Top + 10;
                            }
                            SetTextAndIcon(tabPage, sessionRight);
                        }
                    }
                }
            }
            catch { }
        }

        private void ObjectVideoServerFormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleanup only applies once MVCHandler has created a view model and view. It detaches
            // the view and logs out of the server through the controller.
            if (IsViewModelValid() && m_View != null)
            {
                m_ViewModel.Unsubscribe(m_View);
                m_VideoServerController.OnLogoutServer();
            }
        }

        protected override void CustomiseBaseControls()
        {
            // Removes the base tab control's page at index 1, so this window shows one fewer base
            // page.
            this.tabControl_Base1.TabPages.RemoveAt(1);
        }

        protected override UniLockDBResult GetOidDictionary()
        {
            // Fills m_OidDictionary with the persisted VideoServer OIDs from the service and
            // returns the service result.
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.VideoServer);
        }

        /// <summary>
        /// The base class edits whatever server the view model currently has selected.
        /// </summary>
        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_ViewModel.SelectedVideoServer;
        }

        /// <summary>
        /// Returns false only when a copy is requested while the current set is unsaved. Every
        /// other path returns true.
        /// </summary>
        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // Operation only available if current set has been posisted (saved)
            if (copyStateFromCurrentSet && !m_ObjectPersisted)
                return false;

            // Nothing is selected, so there is no state to set up.
            if (m_SelectedObject.State == SelectedObject.ObjectState.Unselected)
                return true;

            if (m_SelectedObject.State == SelectedObject.ObjectState.New)
            {
                // A new set starts dirty, which enables Accept and Undo in
                // AdjustPersistenceButtons.
                IsDirty = true;         // Force Save-button to activate.
                // A fresh add hands the controller null as its new server. A copy keeps the
                // current view model contents, whose OIDs OnAddEqual has already cleared.
                if (!copyStateFromCurrentSet)
                    m_VideoServerController.OnNewVideoServerAdded(null);
            }

            return true;
        }

        /// <summary>
        /// Saves the selected server under the name typed in tbObjectName and returns the service
        /// result.
        /// </summary>
        internal override UniLockDBResult OnAccept(object sender, EventArgs eventArgs)
        {
            UniLockDBResult dbRes = UniLockDBResult.OK;
            // Prevent multiple saves.
            if (m_ObjectPersisted && !IsDirty)
                return dbRes;

            dbRes = m_VideoServerController.OnSaveVideoServer(tbObjectName.Text);
            if (dbRes.IsOk)
            {
                IsDirty = false;
                m_ObjectPersisted = true;
                this.lbNewObjectNotSaved.Visible = false;
                // Updates the selection to the view model's OID and name after the save, so
                // navigation follows the stored record.
                m_SelectedObject.Change(m_ViewModel.SelectedVideoServer.OID, m_ViewModel.SelectedVideoServer.ObjectName);

                if (m_ViewModel.SelectedVideoServer.Connected)
                {
                    // Processes pending window messages before the camera fetch starts on a
                    // connected server.
                    Application.DoEvents();
                    m_VideoServerController.OnGetCamerasFromServer();
                }
            }
            else
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, dbRes));

                // The error message gets a temporary dbVideoServer that carries only the typed
                // name.
                ShowPersistenceError(PersistenceAction.Add, dbRes, new dbVideoServer { ObjectName = tbObjectName.Text });

            }

            return dbRes;
        }

        /// <summary>
        /// Adds servers through the AddNewVideoServer dialog; for manual Onvif it also runs a
        /// search dialog and saves each server found immediately.
        /// </summary>
        protected override void OnAdd(object sender, EventArgs e)
        {
            IVideoServer cusorIVideoServer = null;
            // Remembers the current stored selection (OID not 0) so it can be restored if a later
            // save fails or the search is cancelled.
            if (IsViewModelValid() &&  m_ViewModel.IsSelectedVideoServerValid && m_ViewModel.SelectedVideoServer.OID != 0)
            {
                cusorIVideoServer = m_ViewModel.SelectedVideoServer;
            }

            var form = new AddNewVideoServer() {StartPosition = FormStartPosition.CenterParent};
            var dialogResult = form.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // Shows the driver group, which stays hidden until a server exists.
                this.gbDriver.Visible = true;

                #region Axis Camera
                if (form.Manufacturer == VideoManufacturer.Axis)
                {
                    MVCHandler(VideoManufacturer.Axis);
                }
                #endregion
                #region Onvif Cameras
                else if (form.Manufacturer == VideoManufacturer.Onvif)
                {
                    MVCHandler(VideoManufacturer.Onvif);

                    if (form.CreatorOnvif == OnvifCreator.ManualOnvif)
                    {
                        var formOn = new SearchOnvif() { StartPosition = FormStartPosition.CenterParent };
                        var dialogOnResult = formOn.ShowDialog();
                        // Proceeds only when the search returned at least one server. The
                        // persisted server list is loaded once, before the loop.
                        if (dialogOnResult == DialogResult.OK && formOn.OnvifVideoServers.Count > 0)
                        {
                            List<dbBaseTypeDOM> objects;
                            ULServiceClient.UniqueInstance.Data.LoadAllPersistedULObjects(UniLockObjectType.VideoServer, out objects);

                            foreach (var onvifVideoServer in formOn.OnvifVideoServers)
                            {
                                #region NewCam
                                // SingleOrDefault requires at most one camera in use per found
                                // server; with more than one it throws.
                                var camera = onvifVideoServer.CamerasInUse.SingleOrDefault();
                                if (camera != null && !string.IsNullOrEmpty(camera.ManufacturID))
                                {
                                    // Scans every stored server for a camera with the same
                                    // ManufacturID. On the first hit, the found server takes over
                                    // that record's OID, name, login and cameras, so the save
                                    // updates the existing record instead of adding a duplicate.
                                    // For example, if the camera matches stored server 12, the
                                    // found server is saved as OID 12.
                                    foreach (var tdObject in objects)
                                    {
                                        dbVideoServer dbVideoServer;
                                        if (ULServiceClient.UniqueInstance.Data.LoadVideoServer(tdObject.OID, out dbVideoServer).IsOk)
                                        {
                                            var loadVS = VideoSurveillanceFactory.GetVideoServerFromdbServer(dbVideoServer);
                                            if (loadVS.CamerasInUse.Any(n => n.ManufacturID == camera.ManufacturID))
                                            {
                                                onvifVideoServer.OID = loadVS.OID;
                                                onvifVideoServer.ObjectName = loadVS.ObjectName;
                                                onvifVideoServer.LoginInfo.Username = loadVS.LoginInfo.Username;
                                                onvifVideoServer.LoginInfo.Password = loadVS.LoginInfo.Password;
                                                onvifVideoServer.LoginInfo.ServerPort = loadVS.LoginInfo.ServerPort;
                                                onvifVideoServer.CamerasInUse = loadVS.CamerasInUse;
                                                onvifVideoServer.Manufacturer = VideoManufacturer.Onvif;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion


                                // Refreshes the restore point before each found server is added,
                                // since an earlier iteration may have selected a newly saved one.
                                if (IsViewModelValid() && m_ViewModel.IsSelectedVideoServerValid && m_ViewModel.SelectedVideoServer.OID != 0)
                                {
                                    cusorIVideoServer = m_ViewModel.SelectedVideoServer;
                                }
                                m_VideoServerController.OnNewVideoServerAdded(onvifVideoServer);
                                var dbRes = m_VideoServerController.OnSaveVideoServer(onvifVideoServer.ObjectName);
                                if (dbRes == UniLockDBResult.OK)
                                {
                                    IsDirty = false;
                                    m_ObjectPersisted = true;
                                    lbNewObjectNotSaved.Visible = false;
                                }
                                else
                                {
                                    // A failed save removes the just-added server and reselects
                                    // the remembered one before showing the error.
                                    m_VideoServerController.OnDeleteVideoServer();
                                    if (IsViewModelValid() && cusorIVideoServer != null)
                                    {
                                        m_ViewModel.SelectedVideoServer = cusorIVideoServer;
                                    }
                                    ShowPersistenceError(PersistenceAction.Add, dbRes, dbVideoServer.CreateVideoServer(onvifVideoServer));
                                }
                            }

                            // After the loop, the navigation selection moves to whatever server
                            // the view model ended on.
                            if(IsViewModelValid() && m_ViewModel.IsSelectedVideoServerValid && m_ViewModel.SelectedVideoServer.OID != 0)
                            {
                                m_SelectedObject.Change(m_ViewModel.SelectedVideoServer.OID, m_ViewModel.SelectedVideoServer.ObjectName);
                            }
                        }
                        else if (dialogOnResult == DialogResult.Cancel)
                        {
                            // Cancelling the search discards the pending add and reloads the
                            // remembered server; with no remembered server, OID 0 skips the server
                            // load in PopulateForEdit.
                            OnUndo(sender, e);
                            UniLockDBResult dbRes;
                            PopulateForEdit(cusorIVideoServer != null ? cusorIVideoServer.OID : 0, true, out dbRes);
                        }
                    }
                }
                #endregion

                // Manual Onvif servers are already saved inside the loop; every other choice goes
                // through the base add flow and enables the tab control for editing.
                if (form.CreatorOnvif != OnvifCreator.ManualOnvif)
                {
                    base.OnAdd(sender, e);
                    SetTabControlStatus(tcVideoServer, true);
                }
                
            }
            else if (dialogResult == DialogResult.Cancel)
            {
                // With no servers in the list, the driver group is hidden again before undoing.
                if (ObjectListAll.DataRows.Count == 0)
                {
                    this.gbDriver.Visible = false;
                }
                OnUndo(sender, e);
            }
        }

        protected override void OnAddEqual(object sender, EventArgs e)
        {
            try
            {
                // Both the selected server and its copy get OID 0, so the base copy flow treats
                // the result as a new object. Any exception, including one raised when no view
                // model exists yet, is caught and the copy does not start.
                m_ViewModel.SelectedVideoServer.OID = m_ViewModel.SelectedVideoServerCopy.OID = 0;
                base.OnAddEqual(sender, e);
            }
            catch
            { }
        }

        protected override void OnDelete(object sender, EventArgs e)
        {
            // The checks run in order: operator right, user confirmation, then persistence. An
            // unsaved object exits after confirmation without calling the controller.
            if (!this.CheckOperatorCanCreateOrDelete) return;
            if (!ConfirmDeleteObject()) return;
            if (!m_ObjectPersisted)
                return;

            UniLockDBResult dbRes = m_VideoServerController.OnDeleteVideoServer();
            if (dbRes.IsOk)
                PostDeleteObject(m_SelectedObject.OID);
            else
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, dbRes));
                ShowPersistenceError(PersistenceAction.Delete, dbRes, new dbVideoServer { ObjectName = tbObjectName.Text });
            }
        }

        protected override void OnUndo(object sender, EventArgs e)
        {
            try
            {
                // After the base undo, the form counts as saved and clean; OnAdd's cancel paths
                // also rely on this reset.
                base.OnUndo(sender, e);
                m_ObjectPersisted = true;
                IsDirty = false;

                // With the list empty, both the driver group and the manufacturer view are hidden.
                if (ObjectListAll.DataRows.Count == 0)
                {
                    this.gbDriver.Visible = false;
                    if (m_View != null)
                        m_View.Visible = false;
                }
                // The controller exists only after MVCHandler has run, so it is checked before
                // use.
                if (m_VideoServerController != null)
                    m_VideoServerController.OnUndo();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Besides the base child forms, closes any open AddNewVideoServer or SearchOnvif dialog.
        /// Setting DialogResult to Abort makes its ShowDialog in OnAdd return Abort, which OnAdd
        /// treats as neither OK nor Cancel.
        /// </summary>
        protected override void CloseChildForms(object sender)
        {
            base.CloseChildForms(sender);
            FormCollection fc = Application.OpenForms;

            AddNewVideoServer form = fc.OfType<AddNewVideoServer>().SingleOrDefault();
            if (form != null)
            {
                form.DialogResult = DialogResult.Abort;
                form.Close();
            }

            SearchOnvif form1 = fc.OfType<SearchOnvif>().SingleOrDefault();
            if (form1 != null)
            {
                form1.DialogResult = DialogResult.Abort;
                form1.Close();
            }
        }

        #endregion

        #region VideoServer related methods

        /// <summary>
        /// Replaces the whole view, view model and controller set for a manufacturer. The old
        /// view's handlers are removed and the view is hidden first, so it raises no more events
        /// into this form.
        /// </summary>
        private void MVCHandler(VideoManufacturer Manufacturer)
        {
            try
            {
                UnsubscribeAllEvents();
                if (m_CameraManufactorerMvcFactory != null)
                {
                    m_CameraManufactorerMvcFactory.GetVideoServerView().Visible =  false;
                }

                m_CameraManufactorerMvcFactory = CameraManufactorerFactory.GetFactory(Manufacturer, m_VideoServerViews);
                pbManufactur.Image = m_CameraManufactorerMvcFactory.ManufacturerImage;
                lbManufacturerDescription.Text = m_CameraManufactorerMvcFactory.ManufacturerDescription;

                // The view is fetched first because the view model subscribes to it, and the
                // controller events are attached after that.
                m_View = m_CameraManufactorerMvcFactory.GetVideoServerView();
                m_View.DirtyChanged += ViewDirtyChanged;
                m_View.JumpToControlPoint += JumpToControlPoint;

                m_ViewModel = m_CameraManufactorerMvcFactory.GetViewModel();
                m_ViewModel.Subscribe(m_View);

                m_VideoServerController = m_CameraManufactorerMvcFactory.GetController();
                m_VideoServerController.ShowSetupForm += ShowSetupForm;
                m_VideoServerController.ShowVideoViewerForm += ShowVideoViewerForm;

                m_View.Parent = tpVideo;
                // gbDriver spans y 19 to 104 (top 19, height 85), so a view at y 118 starts 14
                // pixels below the driver box.
                m_View.Location = new Point(21, 118);
                m_View.Visible = true;

                // Rights are applied to the new view model because every switch builds fresh
                // controls.
                if(this.m_AddDeleteRight == AccessRight.ReadOnly || m_AddDeleteRight == AccessRight.NoAccess)
                { 
                    m_ViewModel.EnableAllControls(false);
                }
            }
            catch (Exception exception)
            {
                // Any failure in the switch is shown in a message box, and fields assigned before
                // the failure keep their new values.
                UMessageBox.Show("Exception in MVCHandler: " + exception.Message,"", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
 
        private bool IsViewModelValid()
        {
            // True once MVCHandler has created a view model.
            return m_ViewModel != null;
        }
        private void JumpToControlPoint(Control Object, UniLockObjectType ObjectType)
        {
            // Forwards the view's request to the base navigation, so the view can open a related
            // object.
            JumpToSelectedObject(Object, ObjectType);
        }

        /// <summary>
        /// Detaches this form from the current view; the -= lines must match the handlers added in
        /// MVCHandler.
        /// </summary>
        private void UnsubscribeAllEvents()
        {
            if (m_View != null)
            {
                m_View.Unsubscribe();
                m_View.DirtyChanged -= ViewDirtyChanged;
                m_View.JumpToControlPoint -= JumpToControlPoint;
                if (IsViewModelValid())
                    m_ViewModel.Unsubscribe(m_View);
            }
        }

        private void ViewDirtyChanged(bool isDirty)
        {
            // Copies the view's dirty state and refreshes the toolbar at once, because edits
            // inside the view don't reach the form's own dirty check.
            IsDirty = isDirty;
            AdjustPersistenceButtons();
        }


        #endregion 

        #region Virtuals & Overrides

        /// <summary>
        /// While populating, all five buttons are off. Otherwise Delete needs a persisted object,
        /// Add needs a clean object that isn't new, AddEqual needs a clean persisted object, Accept
        /// needs a selected dirty object, and Undo needs a new or dirty object. For example, a
        /// fresh add marked dirty by CreateNewObjectsSet gets Accept and Undo enabled, and Add and
        /// AddEqual disabled.
        /// </summary>
        protected override void AdjustPersistenceButtons()
        {
            if (m_Populating)
                toolStripButton_Base_Delete.Enabled = false;
            else if (m_ObjectPersisted)
                toolStripButton_Base_Delete.Enabled = true;
            else
                toolStripButton_Base_Delete.Enabled = false;

            if (m_Populating)
                toolStripButton_Base_Add.Enabled = false;
            else if (m_SelectedObject.State == SelectedObject.ObjectState.New)
                toolStripButton_Base_Add.Enabled = false;
            else if (IsDirty)
                toolStripButton_Base_Add.Enabled = false;
            else
                toolStripButton_Base_Add.Enabled = true;

            if (m_Populating)
                toolStripButton_Base_AddEqual.Enabled = false;
            else if (IsDirty)
                toolStripButton_Base_AddEqual.Enabled = false;
            else if (m_ObjectPersisted)
                toolStripButton_Base_AddEqual.Enabled = true;
            else
                toolStripButton_Base_AddEqual.Enabled = false;

            if (m_Populating)
                toolStripButton_Base_Accept.Enabled = false;
            else if (m_SelectedObject.State == SelectedObject.ObjectState.Unselected)
                toolStripButton_Base_Accept.Enabled = false;
            else if (IsDirty)
                toolStripButton_Base_Accept.Enabled = true;
            else
                toolStripButton_Base_Accept.Enabled = false;

            if (m_Populating)
                toolStripButton_Base_Undo.Enabled = false;
            else if (m_SelectedObject.State == SelectedObject.ObjectState.New)
                toolStripButton_Base_Undo.Enabled = true;
            else if (IsDirty)
                toolStripButton_Base_Undo.Enabled = true;
            else
                toolStripButton_Base_Undo.Enabled = false;
        }

        protected override void OnDirtyCheck(object sender, EventArgs e)
        {
            // Dirty checks raised while loading don't recalculate the buttons.
            if (!m_Populating)
                AdjustPersistenceButtons();
        }

        /// <summary>
        /// Reloads the shown server from the service when a change notice affects it, but only when
        /// there are no unsaved edits.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            var testing = false;

            switch (objectType)
            {
                case UniLockObjectType.IdentificationMethod:
                    // Any IdentificationMethod change triggers a reload.
                    testing = IsEditObjectAvailableAndUnchanged;
                    break;
                case UniLockObjectType.VideoServer:
                    // A VideoServer change reloads only when it concerns the server being shown;
                    // && ensures SelectedVideoServer is read only after the validity check.
                    testing = IsEditObjectAvailableAndUnchanged && oid == m_ViewModel.SelectedVideoServer.OID;
                    break;
            }

            if (testing)
            {
                UniLockDBResult dbRes;
                this.PopulateForEdit(m_ViewModel.SelectedVideoServer.OID, true, out dbRes);
            }

        }

        private bool IsEditObjectAvailableAndUnchanged
        {
            get
            {
                // True when a valid server is selected and it has no unsaved edits.
                return IsViewModelValid() && m_ViewModel.IsSelectedVideoServerValid && !IsDirty;
            }
        }
        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                // The style bit is ORed in, so the extended styles set by the base class are kept.
                // With WS_EX_COMPOSITED, Windows paints the form and its children with double
                // buffering.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        protected override void ChangedObject(bool NewOID)
        {
            // Before moving to a different object, the connected server is logged out.
            if (NewOID)
            {
                LogoutServer();
            }
        }

        private void LogoutServer()
        {
            // Logs out only when the controller exists and the selected server is valid and
            // connected.
            if (m_VideoServerController != null && m_ViewModel.IsSelectedVideoServerValid && m_ViewModel.SelectedVideoServer.Connected)
            {
                m_VideoServerController.OnLogoutServer();
            }
        }

        /// <summary>
        /// Loads a server and rebuilds the manufacturer view for it. Returns false only on an
        /// exception; dbRes stays None when no load is attempted.
        /// </summary>
        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            bool retVal = true;
            dbRes = UniLockDBResult.None;

            try
            {
                // Set for the whole load so text-changed handlers and dirty checks ignore
                // programmatic changes; finally clears it even after an exception.
                m_Populating = true;

                // OID 0 never loads, even when fetchFromServer is true.
                if (fetchFromServer && oid != 0)
                {
                    //get as datacontract
                    dbVideoServer dbVideoServer;
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadVideoServer(oid, out dbVideoServer);
                    // A failed load only logs a warning; a returned object is still used if it
                    // isn't null.
                    if (!dbRes.IsOk)
                        SyvotoTrace.Tracer.TraceWarning("ObjectVideoServer::PopulateForEdit  OID={0}  {1}", oid, dbRes.ToString());

                    //convert
                    if (dbVideoServer != null)
                    {
                        var videoServer = VideoSurveillanceFactory.GetVideoServerFromdbServer(dbVideoServer);

                        this.gbDriver.Visible = true;
                        // Each load rebuilds the MVC set for the stored manufacturer, so switching
                        // between Axis and Onvif servers swaps the view.
                        MVCHandler(videoServer.Manufacturer);

                        // The view model is filled before the controller is told the new OID.
                        m_ViewModel.CloneVideoServerAndUpdate(videoServer);

                        m_VideoServerController.OnNewVideoServerSelected(oid);
                        m_ViewModel.EnableAllControls(m_AddDeleteRight != AccessRight.ReadOnly && m_AddDeleteRight != AccessRight.NoAccess);
                        if (m_ViewModel.SelectedVideoServer.Connected)
                        {
                            Application.DoEvents();
                            m_VideoServerController.OnGetCamerasFromServer();
                        }
                    }
                    // Set even when the load failed or returned null.
                    m_ObjectPersisted = true;
                }
                else if (IsViewModelValid() && m_ViewModel.IsSelectedVideoServerValid)
                    m_ViewModel.NotifyUpdateAll();                

                // Note
                PopulateNote();

                // Timestamps
                PopulateTimeStamps();
                // Clears the dirty flag raised by filling the controls.
                IsDirty = false;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ObjectVideoServer::PopulateForEdit  Exception  {0}", ex.ToString());
                retVal = false;
            }
            finally
            {
                m_Populating = false;
            }

            return retVal;
        }

        private bool PopulateNote()
        {
            try
            {
                if (IsViewModelValid() && m_ViewModel.IsSelectedVideoServerValid)
                {
                    // Tag keeps the loaded note alongside the text. Returns false when no valid
                    // server is selected or on an exception.
                    tbNote.Tag = tbNote.Text = m_ViewModel.SelectedVideoServer.Note;
                    return true;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ObjectVideoServer::PopulateNote  Exception  {0}", ex.ToString());
            }

            return false;
        }

        private void NoteTextChanged(object sender, EventArgs e)
        {
            // Ignored while loading, so only typing by the user reaches the controller.
            if (m_Populating) return;
            m_VideoServerController.NoteChanged(tbNote.Text);
        }

        private void ObjectNameTextChanged(object sender, EventArgs e)
        {
            // Name edits are forwarded the same way; OnAccept also passes the final text to the
            // save.
            if (m_Populating) return;
            m_VideoServerController.VideoServerNameChanged(tbObjectName.Text);
        }

        protected void ShowVideoViewerForm(IVideoCamera Camera)
        {
            // Nothing happens unless the window manager returns a VideoViewerForm.
            var childForm = WindowManager.ShowChildForm(ChildFormKind.VideoViewer) as VideoViewerForm;
            if (childForm != null)
            {
                // The viewer starts live, with a start time one minute before now.
                var controller = new VideoViewerFormController(Camera, DateTime.Now.AddMinutes(-1), VideoPlaybackState.Live);
                childForm.SetController(controller);
            }
        }

        protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
        {
            base.PostDeleteObject(deletedOid, selectNext);
            // When the focused navigation control has no objects left, the driver group and view
            // are hidden and the view model's controls are cleared.
            if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
            {
                this.gbDriver.Visible = m_View.Visible = false;
                m_ViewModel.ClearAllControls();
            }
        }

#region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tcVideoServer;
        /// <summary>
        /// Its ObjectType is Camera, so SetOperatorRights takes m_AddDeleteRight from this page's
        /// right.
        /// </summary>
        protected UniLockTabPage tpVideo;
        /// <summary>
        /// Starts hidden and is shown once a server is added or loaded.
        /// </summary>
        private System.Windows.Forms.GroupBox gbDriver;
        private System.Windows.Forms.PictureBox pbManufactur;
        protected System.Windows.Forms.Label lbManufacturerDescription;
        /// <summary>
        /// Its ObjectType is Note, so the Note tab right controls access to tbNote.
        /// </summary>
        protected UniLockTabPage tpNote;
        private System.Windows.Forms.TextBox tbNote;
        private Common.UnilockControls.XceedGrid.ULXceedGrid ObjectListSearch;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectVideoServer));
            this.ObjectListSearch = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.tcVideoServer = new System.Windows.Forms.TabControl();
            this.tpVideo = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.gbDriver = new System.Windows.Forms.GroupBox();
            this.pbManufactur = new System.Windows.Forms.PictureBox();
            this.lbManufacturerDescription = new System.Windows.Forms.Label();
            this.tpNote = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.tbNote = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tpObjectListAll.SuspendLayout();
            this.tpObjectTreeAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl_Base1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListSearch)).BeginInit();
            this.tcVideoServer.SuspendLayout();
            this.tpVideo.SuspendLayout();
            this.gbDriver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbManufactur)).BeginInit();
            this.tpNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripPanel_Top
            // 
            this.toolStripPanel_Top.Size = new System.Drawing.Size(584, 25);
            // 
            // toolStripPanel_Buttom
            // 
            this.toolStripPanel_Buttom.Location = new System.Drawing.Point(0, 340);
            this.toolStripPanel_Buttom.Size = new System.Drawing.Size(584, 22);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(584, 315);
            // 
            // tpObjectListAll
            // 
            this.tpObjectListAll.Size = new System.Drawing.Size(132, 289);
            // 
            // ObjectTreeAll
            // 
            this.ObjectTreeAll.LineColor = System.Drawing.Color.Black;
            // 
            // tbObjectName
            // 
            this.tbObjectName.TextChanged += new System.EventHandler(this.ObjectNameTextChanged);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tcVideoServer);
            this.splitContainer2.Size = new System.Drawing.Size(439, 315);
            // 
            // tabControl_Base1
            // 
            this.tabControl_Base1.Size = new System.Drawing.Size(140, 315);
            // 
            // ObjectListAll
            // 
            this.ObjectListAll.FixedColumnSplitter.Visible = false;
            this.ObjectListAll.RowSelectorPane.AllowRowResize = false;
            this.ObjectListAll.RowSelectorPane.Visible = false;
            this.ObjectListAll.Size = new System.Drawing.Size(126, 283);
            // 
            // ObjectListSearch
            // 
            this.ObjectListSearch.AllowCellNavigation = false;
            this.ObjectListSearch.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ObjectListSearch.AllowedDropTypes")));
            this.ObjectListSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjectListSearch.DragType = 0;
            this.ObjectListSearch.FixedColumnSplitter.Visible = false;
            this.ObjectListSearch.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ObjectListSearch.GridLineColor = System.Drawing.Color.Transparent;
            this.ObjectListSearch.Location = new System.Drawing.Point(3, 3);
            this.ObjectListSearch.Name = "ObjectListSearch";
            this.ObjectListSearch.ReadOnly = true;
            this.ObjectListSearch.RowSearchColumn = 0;
            this.ObjectListSearch.RowSearchColumnName = "";
            this.ObjectListSearch.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ObjectListSearch.RowSelectorPane.AllowRowResize = false;
            this.ObjectListSearch.RowSelectorPane.Visible = false;
            this.ObjectListSearch.Size = new System.Drawing.Size(126, 523);
            this.ObjectListSearch.TabIndex = 0;
            // 
            // tcVideoServer
            // 
            this.tcVideoServer.Controls.Add(this.tpVideo);
            this.tcVideoServer.Controls.Add(this.tpNote);
            this.tcVideoServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcVideoServer.Location = new System.Drawing.Point(0, 0);
            this.tcVideoServer.Name = "tcVideoServer";
            this.tcVideoServer.SelectedIndex = 0;
            this.tcVideoServer.Size = new System.Drawing.Size(439, 281);
            this.tcVideoServer.TabIndex = 1;
            // 
            // tpVideo
            // 
            this.tpVideo.AutoScroll = true;
            this.tpVideo.Controls.Add(this.gbDriver);
            this.tpVideo.Location = new System.Drawing.Point(4, 22);
            this.tpVideo.Name = "tpVideo";
            this.tpVideo.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Camera;
            this.tpVideo.Padding = new System.Windows.Forms.Padding(3);
            this.tpVideo.Size = new System.Drawing.Size(431, 255);
            this.tpVideo.TabIndex = 0;
            this.tpVideo.Text = "Video";
            this.tpVideo.UseVisualStyleBackColor = true;
            // 
            // gbDriver
            // 
            this.gbDriver.Controls.Add(this.pbManufactur);
            this.gbDriver.Controls.Add(this.lbManufacturerDescription);
            this.gbDriver.Location = new System.Drawing.Point(21, 19);
            this.gbDriver.Name = "gbDriver";
            this.gbDriver.Size = new System.Drawing.Size(553, 85);
            this.gbDriver.TabIndex = 5;
            this.gbDriver.TabStop = false;
            this.gbDriver.Text = "Driver";
            this.gbDriver.Visible = false;
            // 
            // pbManufactur
            // 
            this.pbManufactur.Location = new System.Drawing.Point(10, 19);
            this.pbManufactur.Name = "pbManufactur";
            this.pbManufactur.Size = new System.Drawing.Size(48, 48);
            this.pbManufactur.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbManufactur.TabIndex = 39;
            this.pbManufactur.TabStop = false;
            // 
            // lbManufacturerDescription
            // 
            this.lbManufacturerDescription.AutoSize = true;
            this.lbManufacturerDescription.Location = new System.Drawing.Point(64, 19);
            this.lbManufacturerDescription.Name = "lbManufacturerDescription";
            this.lbManufacturerDescription.Size = new System.Drawing.Size(0, 13);
            this.lbManufacturerDescription.TabIndex = 38;
            // 
            // tpNote
            // 
            this.tpNote.AutoScroll = true;
            this.tpNote.Controls.Add(this.tbNote);
            this.tpNote.Location = new System.Drawing.Point(4, 22);
            this.tpNote.Name = "tpNote";
            this.tpNote.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Note;
            this.tpNote.Padding = new System.Windows.Forms.Padding(3);
            this.tpNote.Size = new System.Drawing.Size(431, 255);
            this.tpNote.TabIndex = 1;
            this.tpNote.Text = "Notat";
            this.tpNote.UseVisualStyleBackColor = true;
            // 
            // tbNote
            // 
            this.tbNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNote.Location = new System.Drawing.Point(3, 3);
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(425, 249);
            this.tbNote.TabIndex = 0;
            this.tbNote.TextChanged += new System.EventHandler(this.NoteTextChanged);
            // 
            // ObjectVideoServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectVideoServer";
            this.Text = "Videoserver og kamera - Under udvikling og kun til test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ObjectVideoServerFormClosing);
            this.Shown += new System.EventHandler(this.OnShown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tpObjectListAll.ResumeLayout(false);
            this.tpObjectTreeAll.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl_Base1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListSearch)).EndInit();
            this.tcVideoServer.ResumeLayout(false);
            this.tpVideo.ResumeLayout(false);
            this.gbDriver.ResumeLayout(false);
            this.gbDriver.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbManufactur)).EndInit();
            this.tpNote.ResumeLayout(false);
            this.tpNote.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
