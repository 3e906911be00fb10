/*
 * Base WinForms control for setup panels: it holds the shared SetupValues, the operator access
 * right and the populating, locked and dirty flags, plus the host, workspace and window manager
 * taken at construction. The hooks Populate, PopulateReadOnly, Persist, Activating, Enabling,
 * Closing and ObjectHasChanged do nothing or return OK here, and subclasses override them. The
 * helpers send loading and saving through m_SetupValues, raise the DirtyUpdate and JumpToObject
 * events, show a pending user message once, close child forms, and build master data combo box
 * items. They also start loader sequences through the single open Editor form. Only the
 * constructor that takes a host sets Host, Workspace, WindowManager and m_SetupValues, and the
 * helpers that use these depend on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;
using Syvoto.UniLock.AdgangsEditor.Loader.Factory;
using Syvoto.UniLock.AdgangsEditor.LogFile;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using UAction = Syvoto.SharedLibrary.Tracing.SyvotoTrace;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public class SetupPanelBase : UserControl, ISetupPanel, IJumpToObject, IViewPopulate, IViewClosing, ISetupPanelDirty, IViewDirty, ISetupPanelPopulateReadOnly
    {
        /// <summary>
        /// Shared setup data used by LoadForEdit, SaveFromEdit and GetFieldName; it comes from the
        /// constructor argument or is created in Init when that argument is null.
        /// </summary>
        protected SetupValues m_SetupValues;
        /// <summary>
        /// Backing field for OperatorRight; it starts at the default AccessRight value until the
        /// setter changes it.
        /// </summary>
        protected AccessRight m_OperatorRight;

        /// <summary>
        /// Leaves Host, Workspace, WindowManager and m_SetupValues unset and does not call Init, so
        /// helpers that use those members need the other constructor.
        /// </summary>
        public SetupPanelBase()
        {
            //empty
        }

        /// <summary>
        /// The workspace active at construction time is captured here, and the window manager is
        /// created for this host; Init runs last, so a supplied setupValues is kept and only a null
        /// one is replaced.
        /// </summary>
        public SetupPanelBase(UIBase host, UniLockObjectType objectType, SetupValues setupValues = null)
        {
            Host = host;
            Workspace = ULWorkspace<UniLockObjectType>.GetActiveWorkspace();
            WindowManager = Workspace.CreateWindowManager(Host);
            ObjectType = objectType;
            m_SetupValues = setupValues;
            Init();
        }


        /// <summary>
        /// Resets all three flags and, only when no SetupValues were passed in, creates one over
        /// the service client's single instance.
        /// </summary>
        private void Init()
        {
            ClearFlags();
            if (m_SetupValues == null)
                m_SetupValues = new SetupValues(ULServiceClient.UniqueInstance);
        }


        /// <summary>
        /// Raised by DirtyCheck, carrying the IsDirty value at the moment of the call.
        /// </summary>
        public event EventHandler<DirtyEventArgs> DirtyUpdate;
        /// <summary>
        /// Raised by NotifyJumpToObject, which passes the original sender through instead of this
        /// panel.
        /// </summary>
        public event EventHandler<ObjectIdEventArgs> JumpToObject;


        /// <summary>
        /// Gets or sets what UniLockObjectType this setup contains.
        /// </summary>
        [Category("Behavior")]
        [Description("Which UniLockObjectType this page contains")]
        [DefaultValue(UniLockObjectType.Undefined)]
        public UniLockObjectType ObjectType { get; set; }

        /// <summary>
        /// Populating flag.
        /// </summary>
        /// <value><c>true</c> if this instance is populating; otherwise, <c>false</c>.</value>
        public bool IsPopulating { get; protected set; }
        /// <summary>
        /// Locked flag.
        /// <para/>
        /// An element SHOULD be locked if the user is not allowed to change the element.
        /// </summary>
        /// <value><c>true</c> if this instance is locked; otherwise, <c>false</c>.</value>
        public bool IsLocked { get; protected set; }
        /// <summary>
        /// Dirty flag.
        /// <para/>
        /// An element will be dirty, if user changes the element.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        public bool IsDirty { get; protected set; }

        /// <summary>
        /// Hidden from designer serialization, so this runtime value is not written into designer
        /// code. The setter acts only on a real change and then pushes the right to every
        /// AccessRestrictablePanel at any depth; panels added later get it only when the value
        /// changes again.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public AccessRight OperatorRight
        {
            get { return m_OperatorRight; }
            set
            {
                if (m_OperatorRight != value)
                {
                    m_OperatorRight = value;
                    foreach (var accessRestrictablePanel in this.GetControlsOfType<AccessRestrictablePanel>())
                    {
                        accessRestrictablePanel.CurrentAccessRight = m_OperatorRight;
                    }
                }
            }
        }
        /// <summary>
        /// Allow ability to act on the fact that the panel is (in)active.
        /// </summary>
        public virtual void Activating(bool active)
        {
        }
        /// <summary>
        /// Enable panel items. When disabled, some panels must deal in their own way to actual enable the panel
        /// e.g. overlay with a transparent panel.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public virtual void Enabling(bool enable = true)
        {
        }
        /// <summary>
        /// Populate all Elements needed to be in read only state
        /// </summary>
        public virtual UniLockDBResult PopulateReadOnly()
        {
            // The default has no read-only elements to fill, so it reports OK.
            return UniLockDBResult.OK;
        }
        /// <summary>
        /// Populate all Elements from values in Data handler
        /// </summary>
        public virtual UniLockDBResult Populate()
        {
            return UniLockDBResult.OK;

        }
        /// <summary>
        /// Persist all data to Data.
        /// </summary>
        public virtual UniLockDBResult Persist()
        {
            // The default has nothing to store and reports OK, so callers can treat a panel
            // without an override as a successful save.
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Clear all flags
        /// </summary>
        public void ClearFlags()
        {
            // Called by Init, and callable again to reset all three flags to false at once.
            IsPopulating = false;
            IsLocked = false;
            IsDirty = false;
        }
        /// <summary>
        /// Called before the setup is finished (Closing event)
        /// </summary>
        public virtual void Closing()
        {
        }
        /// <summary>
        /// Shows the user message, if any. Resets UserMessage value. Returns the clicked message button result,
        /// e.g. OK, Cancel, Abort, Retry etc
        /// </summary>
        public virtual DialogResult ShowUserMessage()
        {
            // None is what callers get when no message is pending, so they can tell that nothing
            // was shown.
            var dialogresult = DialogResult.None;
            if (UserMessage != null)
            {
                dialogresult = UMessageBox.Show(
                    UserMessage.Text,UserMessage.Caption, UserMessage.Buttons, UserMessage.Icon, null, UException.Get(UserMessage.InfoException));
                // Clearing the message after it is shown means each message appears once; a second
                // call returns None.
                UserMessage = null;
            }
            return dialogresult;
        }
        /// <summary>
        /// Object changed hook
        /// </summary>
        public virtual void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
        }

        protected UIBase Host { get; private set; }
        protected IWindowController<UniLockObjectType> Workspace { get; private set; }
        protected IWindowManager<UniLockObjectType> WindowManager { get; private set; }

        /// <summary>
        /// Only reports IsDirty as it stands and does not change it, so a subclass must set IsDirty
        /// before calling this.
        /// </summary>
        protected virtual void DirtyCheck()
        {
            DirtyUpdate?.Invoke(this, new DirtyEventArgs(IsDirty));
        }

        /// <summary>
        /// Delegates to m_SetupValues: dbRes carries the database result and the returned bool
        /// tells whether the load succeeded.
        /// </summary>
        protected bool LoadForEdit(out UniLockDBResult dbRes)
        {
            bool result = m_SetupValues.LoadForEdit(out dbRes);
            return result;
        }

        /// <summary>
        /// Same pattern as LoadForEdit, for saving the edited values back through m_SetupValues.
        /// </summary>
        protected bool SaveFromEdit(out UniLockDBResult dbRes)
        {
            bool result = m_SetupValues.SaveFromEdit(out dbRes);
            return result;
        }

        /// <summary>
        /// Acts only when the service reports the system ready and the session flag is set; the
        /// flag is cleared first so that the sequence runs once until something sets it again.
        /// </summary>
        protected void ShowOperatorLoginOnSystemReady()
        {
            if (ULServiceClient.UniqueInstance.IsSystemReady() && OperatorSession.OperatorLoginOnSystemReady)
            {
                UAction.Tracer.TraceInformation(
                    "SetupPanelBase::ShowOperatorLoginOnSystemReady  {0}  1. OperatorLoginOnSystemReady",
                    ObjectType);
                OperatorSession.OperatorLoginOnSystemReady = false;

                // If there is an operator action waiting, then add session for this now known operator
                // and save action to DB.
                if (OperatorSession.ActionLogOnSystemReady != null)
                {
                    // The waiting action gets the current session before it is saved, and it is
                    // cleared afterwards so it is not saved twice; this must happen before Logout
                    // below.
                    OperatorSession.ActionLogOnSystemReady.Session = SessionInfo;
                    ULServiceClient.UniqueInstance.Data.SaveOperatorLog(OperatorSession.ActionLogOnSystemReady);
                    OperatorSession.ActionLogOnSystemReady = null;
                }

                // Child forms are closed before logout and the login prompt, which follows last.
                WindowManager.ForceCloseAllChildForms();
                OperatorSession.Logout(LogoutReason.OtherOperatorLogin);
                ShowOperatorLogin();
            }
        }

        protected void ShowOperatorLogin()
        {
            // If the workspace has no Editor form, the null check means no login is shown and no
            // error is raised.
            var editorForm = WindowManager.Workspace.FindForm<Editor>() as Editor;
            editorForm?.ShowOperatorLogin();
        }

        /// <summary>
        /// Pending message that ShowUserMessage displays once and then clears.
        /// </summary>
        protected Message UserMessage { get; set; }
        /// <summary>
        /// Puts the security shield on each given button; with no buttons, nothing happens.
        /// </summary>
        protected void SetUacButtons(params Button[] buttons)
        {
            foreach (var button in buttons)
            {
                button.SetSecurityShield();
            }
        }

        protected string StoragePath
        {
            get
            {
                // The data folder is the default. A non-empty "DataPath" registry setting
                // replaces it, but it is read only while the DB server is ready.
                string storagePath = UnilockFolders.GetFolder(FolderType.EventImage);
                // If the DB server is not ready, the registry is not read and the event image
                // folder is returned. If it is ready but DataPath is empty, the folder is returned
                // as well.
                if (ULServiceClient.UniqueInstance.SystemStatus.IsDBServerReady())
                {
                    // Check register if there is a new path.
                    string registryDataPath = ULServiceAdmin.Instance.GetRegistrySetting("DataPath");
                    if (!string.IsNullOrEmpty(registryDataPath))
                    {
                        storagePath = registryDataPath;
                    }
                }
                return storagePath;
            }
        }

        /// <summary>
        /// Opens the log viewer in view mode and fills it; if the returned form is not a
        /// LogFileViewer, Populate is skipped. Any exception is traced and swallowed, so the caller
        /// is not told of a failure.
        /// </summary>
        protected void ViewLogFiles(LogFileSetupBase logFileSetup, string caption = "", LogFileToken logFileToken = null)
        {
            try
            {
                var winForm = WindowManager.ShowObjectForm(UniLockObjectType.LogFileViewer, ObjectViewKind.View) as LogFileViewer;
                winForm?.Populate(logFileSetup, caption, logFileToken);
            }
            catch (Exception ex)
            {
                UAction.Tracer.TraceError("SetupPanelBase::ViewLogFiles  Exception  {0}  {1}", ex.ToString(), ObjectType);
            }
        }

        protected void CloseChildForms(bool closeSystemOverview = false, bool saveWindowPositions = false)
        {
            try
            {
                // The host form is always on the exception list; if Host is not an IULForm, the
                // list holds null instead.
                var exceptForms = new List<IULForm>() { Host as IULForm };
                var systemOverviewForm = Workspace.FindForm<SystemOverview>();
                // The system overview stays open unless closeSystemOverview is true or no such
                // form exists.
                if (systemOverviewForm != null && !closeSystemOverview)
                {
                    exceptForms.Add(systemOverviewForm as IULForm);
                }
                // saveWindowPositions selects CloseAllChildForms, and otherwise
                // ForceCloseAllChildForms is used; both get the same exception list, and any error
                // in either is swallowed below.
                if (saveWindowPositions)
                {
                    WindowManager.CloseAllChildForms(exceptForms.ToArray());
                }
                else
                {
                    WindowManager.ForceCloseAllChildForms(exceptForms.ToArray());
                }
            }
            catch
            {
                //empty catch
            }
        }

        protected void PopulateComboboxWithMasterDataFieldDisplayNames(ComboBox comboBoxToPopulate, bool showFieldNo = false, bool onlyShowEditableFields = false, bool addFieldNone = false)
        {
            ControlUtils.Init(comboBoxToPopulate, GetMasterDataFieldDisplayNameItems(showFieldNo, onlyShowEditableFields, addFieldNone));
        }

        /// <summary>
        /// Builds one item for each field number from firstField to 13 that TryGet accepts. For
        /// example, onlyShowEditableFields plus addFieldNone gives an Undefined item with the
        /// "nothing" text, then the items for fields 3 to 13.
        /// </summary>
        protected IEnumerable<ComboBoxItemMasterData> GetMasterDataFieldDisplayNameItems(bool showFieldNo = false, bool onlyShowEditableFields = false, bool addFieldNone = false)
        {
            var items = new List<ComboBoxItemMasterData>();
            var firstField = 1;
            if (onlyShowEditableFields)
            {
                firstField = 3;   //  Field1 + Field2 = "Navn"
            }
            if (addFieldNone)
            {
                items.Add(new ComboBoxItemMasterData(MasterDataFieldNumber.Undefined, UnilockResources.DEFAULT_TEXT_NOTHING));
            }
            for (int fieldno = firstField; fieldno <= 13; fieldno++)
            {
                MasterDataFieldNumber fieldNumber;
                if (MasterDataFieldNumberUtils.TryGet(out fieldNumber, fieldno))
                {
                    items.Add(new ComboBoxItemMasterData(fieldNumber, GetFieldName(fieldNumber, showFieldNo)));
                }
            }
            return items;
        }

        /// <summary>
        /// Looks up the field's display name in m_SetupValues.PersonFieldNames and ignores the
        /// lookup's return value. With showFieldNo, field 5 named "Adresse" becomes "Felt 5 -
        /// Adresse" and an empty name gives "Felt 5"; without it, the name is returned as is.
        /// </summary>
        private string GetFieldName(MasterDataFieldNumber fieldNumber, bool showFieldNo)
        {
            string fieldDisplayName;
            m_SetupValues.PersonFieldNames.LookupField(fieldNumber, out fieldDisplayName);
            string result;
            if (showFieldNo)
            {
                result = fieldDisplayName != string.Empty
                    ? string.Format("Felt {0} - {1}", (int) fieldNumber, fieldDisplayName)
                    : string.Format("Felt {0}", (int) fieldNumber);
            }
            else
            {
                result = fieldDisplayName;
            }

            return result;
        }

        /// <summary>
        /// Sets Enabled inside SafeInvoker.Call and returns the earlier value; when sender is not a
        /// Control, nothing changes and false is returned.
        /// </summary>
        protected bool ControlEnabling(object sender, bool enabled)
        {
            bool oldEnabled = false;
            SafeInvoker.Call(
                new Action(() =>
                        {
                            if (sender is Control)
                            {
                                var ctrl = sender as Control;
                                oldEnabled = ctrl.Enabled;
                                ctrl.Enabled = enabled;
                            }
                        }),
                    this, null);
            return oldEnabled;
        }

        /// <summary>
        /// Handler signature for wiring control change events; it only raises DirtyUpdate and
        /// leaves IsDirty as it is.
        /// </summary>
        protected void OnDataChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        protected dbSessionInfo SessionInfo
        {
            get { return OperatorSession.SessionInfo; }
        }

        /// <summary>
        /// Marks the poller service as Starting in the shared system status before asking the
        /// Editor to run the loader sequence.
        /// </summary>
        protected void StartPollerService(AELoaderSequenceType loaderSequenceType, List<IAELoaderParam> loaderParams = null, Action<AELoadResult> onComplete = null)
        {
            ULServiceClient.UniqueInstance.SystemStatus.Info.PollerServiceState = PollerModuleState.Starting;
            InitLoaderHandler(loaderSequenceType, loaderParams, onComplete);
        }
        /// <summary>
        /// Marks the poller-to-DB connection as Warning, then runs the same loader path as
        /// StartPollerService.
        /// </summary>
        protected void AwaitSqlServerConnection(AELoaderSequenceType loaderSequenceType, List<IAELoaderParam> loaderParams, Action<AELoadResult> onComplete = null)
        {
            ULServiceClient.UniqueInstance.SystemStatus.Info.PollerToDBServerConnection = SystemInfoItemStatus.Warning;
            InitLoaderHandler(loaderSequenceType, loaderParams, onComplete);
        }

        /// <summary>Every control of the type inside this panel, at any depth.</summary>
        protected IEnumerable<TControl> GetControlsOfType<TControl>() where TControl : Control
        {
            // Depth-first walk with an explicit stack instead of recursion; the panel itself is
            // not included, and because of yield the tree is read only as the caller enumerates.
            var pending = new Stack<Control>(Controls.Cast<Control>());
            while (pending.Count > 0)
            {
                var control = pending.Pop();
                if (control is TControl found)
                    yield return found;
                foreach (Control child in control.Controls)
                    pending.Push(child);
            }
        }

        /// <summary>The nearest control of the type from this panel up.</summary>
        protected TControl FindParentOfType<TControl>() where TControl : Control
        {
            // Starts at this panel, so the panel itself is returned when it is already a TControl.
            return FindParentOfType<TControl>(this);
        }

        /// <summary>
        /// Walks up the Parent chain recursively and returns null when no control on the chain
        /// matches.
        /// </summary>
        protected TControl FindParentOfType<TControl>(Control control) where TControl : Control
        {
            var parent = control as TControl;
            if (parent == null)
            {
                if (control.Parent == null)
                {
                    return default(TControl);
                }
                parent = FindParentOfType<TControl>(control.Parent);
            }

            return parent;
        }

        /// <summary>
        /// Re-raises a child's jump request with the child's own sender and arguments.
        /// </summary>
        protected void NotifyJumpToObject(object sender, ObjectIdEventArgs e)
        {
            JumpToObject?.Invoke(sender, e);
        }

        /// <summary>
        /// SingleOrDefault does nothing when no Editor is open and throws when more than one is
        /// open; the false argument is always passed on the Editor's InitLoaderHandler call.
        /// </summary>
        private void InitLoaderHandler(AELoaderSequenceType loaderSequenceType, List<IAELoaderParam> loaderParams = null, Action<AELoadResult> onComplete = null)
        {
            (Application.OpenForms.OfType<Editor>()).SingleOrDefault()?.InitLoaderHandler(loaderSequenceType, false, loaderParams, onComplete);
        }

        /// <summary>
        /// Immutable message data for ShowUserMessage; the caption defaults to null, the buttons to
        /// OK and the icon to Asterisk.
        /// </summary>
        protected class Message
        {
            public Message(string text, string caption = null, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Asterisk, Exception infoException = null)
            {
                Text = text;
                Caption = caption;
                Buttons = buttons;
                Icon = icon;
                InfoException = infoException;
            }

            public string Text { get; private set; }
            public string Caption { get; private set; }
            public MessageBoxButtons Buttons { get; private set; }
            public MessageBoxIcon Icon { get; private set; }
            public Exception InfoException { get; private set; }
        }
    }
}
