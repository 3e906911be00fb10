/*
 * Hosts the settings window. A tree of numbered nodes on the left selects one setup panel from a
 * fixed set. The panels are created once in the constructor, cached by object type and shown one
 * at a time in the right-hand panel. A node change first passes UiOnBeforeSelect, which can veto
 * the move when the user cancels the unsaved-changes prompt. UiOnAfterSelect then maps the node's
 * numeric tag to a cached panel and calls ShowPanel, which swaps it in, applies install-PC and
 * operator-right restrictions once per panel, and populates and activates it. Service-client
 * events for system status, export test results and async task progress either enable or disable
 * the tree or are forwarded to the panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Form that owns the panel cache and the currently shown panel; its loading, locked and dirty
    /// properties all delegate to that panel.
    /// </summary>
    [SuppressMessage("CodeCracker", "CC0091")]
    public class Setup : _UIBaseWithMinimumSize, IPositionedForm, IULForm, IOperatorRights
    {
        /// <summary>
        /// Panel currently hosted in panel1; null until the first ShowPanel. Accept, undo and
        /// ObjectHasChanged act only on this panel.
        /// </summary>
        private SetupPanelBase m_SelectedPanel;
        /// <summary>
        /// Guard set while CheckForChanges runs, so a nested call returns false without showing a
        /// second prompt.
        /// </summary>
        private bool m_InChecking;
        /// <summary>
        /// Last state applied by EnableSetupTree. It starts as TreeState.Unknown, the enum's
        /// default, which GetTreeState never returns, so the first evaluation always applies a
        /// state.
        /// </summary>
        private TreeState m_LastTreeState;

        private IContainer components;
        protected SplitContainer splitContainer1;
        protected TreeView treeView_Setup1;
        protected ImageList imageList_Setup1;
        protected ToolStrip setupToolStrip;
        protected ToolStripButton toolStripButton_Setup_Accept;
        protected ToolStripButton toolStripButton_Setup_Undo;
        protected ToolStripPanel toolStripPanel_Setup1;
        private ToolStripButton tsbtnAccept;
        private ToolStripButton tsbtnUndo;
        private ULPanel panel1;

        /// <summary>
        /// One cached instance per panel type, filled by InitializeSetupPanels and keyed by each
        /// panel's own ObjectType. Panels are reused across selections, so rights and state applied
        /// to them last for the window's lifetime.
        /// </summary>
        private readonly Dictionary<UniLockObjectType, SetupPanelBase> m_SetupPanels =
            new Dictionary<UniLockObjectType, SetupPanelBase>();

        public Setup()
        {
            // InitializeComponent must run first, because the tree, buttons and panel1 it creates
            // are used by every step after it.
            InitializeComponent();
            InitializeSetupPanels();

            // Expands only the three root nodes; deeper groups such as Eksterne komponenter and
            // Servere keep the TreeNode default of collapsed.
            foreach (TreeNode node in treeView_Setup1.Nodes)
            {
                node.Expand();
            }

            WindowNumber = 50;
            ObjectType = UniLockObjectType.SetupWindow;
            SubObjectType = UniLockObjectType.Setup;

            // Registers with the ping service using WindowNumber's getter value; OnClosing
            // unsubscribes with that same number.
            ULServiceClient.UniqueInstance.SubscribePingWindow(WindowNumber);

            // These subscriptions are redone by OnNewConnectionState when the editor service
            // reconnects and removed by UiOnFormClosing.
            SubscribeToEvents();
        }


        /// <summary>
        /// Creates every panel eagerly and wires DirtyUpdate on each, so an edit in any panel
        /// refreshes the toolbar buttons. Only the import and export panels get JumpToObject, and
        /// only the export panel gets MessageToPoller. Entries are stored with the indexer, so two
        /// panels reporting the same ObjectType would leave only the later one in the dictionary.
        /// </summary>
        private void InitializeSetupPanels()
        {
            SetupPanelBase panel = new SPActiveClients(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPDatabaseBackup(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPDatabaseClear(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPDatabaseMaintenance(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPDatabaseRoot(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPDatabaseSetup(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPHwPolling(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPKeyData(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPMasterData(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPImportMain(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            panel.JumpToObject += UiOnJumpToObject;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPExportMain(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            panel.JumpToObject += UiOnJumpToObject;
            ((SPExportMain)panel).MessageToPoller += UiOnMessageToPoller;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPPicturePath(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPPollerService(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPSearchNames(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPServiceAdministration(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPSettings(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPShareFolder(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPSummerTime(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPWebControl(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPLogDBCleanup(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPExternalComponents(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPExternalComponentsMilestone(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPExternalComponentsOnvif(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPPollerUserAccount(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPLanguage(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPServere(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;

            panel = new SPWebApi(this);
            panel.DirtyUpdate += UiOnDirtyUpdate;
            m_SetupPanels[panel.ObjectType] = panel;
        }


        //Processes Windows messages. Overridden to handle key shortcuts.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool Result = false;

            switch (keyData)
            {
                // Ctrl+S saves through the same path as the accept button. UiOnAccept checks for a
                // shown, dirty panel itself, so the shortcut works while tsbtnAccept is disabled
                // and does nothing when there is nothing to save.
                case Keys.Control | Keys.S:
                    UiOnAccept(null, null);
                    Result = true;
                    break;
            }

            // Returning true marks the key as handled so it goes no further; every other key is
            // passed to the base form.
            if (Result)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }


        internal override void OnConnectionChanged()
        {
            // Re-evaluates whether the tree should be enabled; any exception is traced rather than
            // propagated.
            try
            {
                EnableSetupTree();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("Editor::OnConnectionChanged  Exception  {0}", ex.ToString());
            }
        }


        internal override void OnNewConnectionState(ULServiceType service, bool connected)
        {
            try
            {
                // Only a reconnect of the editor service triggers resubscription. Unsubscribing
                // first keeps handlers from being attached twice, since removing a handler that is
                // not attached has no effect.
                if (service == ULServiceType.Editor & connected)
                {
                    UnsubscribeToEvents();
                    SubscribeToEvents();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("Editor::OnNewConnectionState  Exception  {0}", ex.ToString());
            }
        }


        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid,
            string objectName)
        {
            // Base handling runs first, then only the visible panel is told; cached panels that
            // are not on screen get no notification.
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            m_SelectedPanel?.ObjectHasChanged(changeType, objectType, oid, objectName);
        }


        /// <summary>
        /// The getter returns UniLockObjectType.Setup cast to int, and this is the number used for
        /// the ping-window subscription and unsubscription.
        /// </summary>
        public int WindowNumber
        {
            get { return (int)UniLockObjectType.Setup; }
            set { }
        }


        private void UiOnDirtyUpdate(object sender, DirtyEventArgs e)
        {
            // Any panel's dirty notification, shown or not, re-evaluates the buttons against the
            // shown panel's IsDirty.
            AdjustPersistenceButtons();
        }


        private void UiOnJumpToObject(object sender, ObjectIdEventArgs e)
        {
            // Opens a form by type when the event names a valid type but its Id does not decode to
            // a valid OID type; otherwise the Id is treated as an OID and that object's form is
            // opened.
            if (e.ObjectType != UniLockObjectType.Invalid &&
                UniLockOID.GetTypeFromOID((long)e.Id) == UniLockObjectType.Invalid)
            {
                WindowManager.ShowObjectForm(e.ObjectType, ObjectViewKind.Normal, 0, false);
            }
            else
            {
                WindowManager.ShowObjectForm((long)e.Id, ObjectViewKind.Normal, 0);
            }
        }


        private void UiOnJumpToUserAccount(object sender, EventArgs e)
        {
            SelectPanel(UniLockObjectType.SetupPageOperatorRights);
        }


        /// <summary>
        /// IsLoading, IsLocked and IsDirty all fall back to false when no panel has been shown yet.
        /// </summary>
        public bool IsLoading => m_SelectedPanel == null ? false : m_SelectedPanel.IsPopulating;


        public bool IsLocked => m_SelectedPanel == null ? false : m_SelectedPanel.IsLocked;


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsDirty => m_SelectedPanel == null ? false : m_SelectedPanel.IsDirty;


        public UniLockObjectType ObjectType { get; set; }

        public UniLockObjectType SubObjectType { get; set; }


        /// <summary>
        /// Selects the page GetDefaultPanel picks from the current system status.
        /// </summary>
        public void SelectDefaultPanel()
        {
            SelectPanel(GetDefaultPanel());
        }


        /// <summary>
        /// Checks run in priority order and the first match wins. A poller connection that is not
        /// Ok leads to poller administration; databases not ready or a paused poller lead to the
        /// database page; a stopped poller leads to poller administration; otherwise the Setup root
        /// is chosen. For example, with databases not ready and the poller stopped, the database
        /// page wins because its test comes first.
        /// </summary>
        private UniLockObjectType GetDefaultPanel()
        {
            UniLockObjectType result = UniLockObjectType.Setup;

            if (ULServiceClient.UniqueInstance.SystemStatus.Info.EditorToPollerConnection !=
                SystemInfoItemStatus.Ok)
            {
                result = UniLockObjectType.SetupPagePollerServiceAdministration;
            }
            else if (!ULServiceClient.UniqueInstance.SystemStatus.IsDatabasesReady())
            {
                result = UniLockObjectType.SetupPageDatabase;
            }
            else if (ULServiceClient.UniqueInstance.SystemStatus.IsPollerServicePaused())
            {
                result = UniLockObjectType.SetupPageDatabase;
            }
            else if (ULServiceClient.UniqueInstance.SystemStatus.IsPollerServiceStopped())
            {
                result = UniLockObjectType.SetupPagePollerServiceAdministration;
            }

            return result;
        }


        public void SelectPanel(UniLockObjectType selectedPanelType)
        {
            try
            {
                // When the system is not ready, the shown panel's flags are cleared and the
                // buttons re-evaluated before navigation is attempted.
                if (!ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                {
                    m_SelectedPanel?.ClearFlags();

                    AdjustPersistenceButtons();
                }

                // A locked panel blocks navigation entirely.
                if (IsLocked)
                {
                    return;
                }

                // Types without a tree node map to -1 and are ignored.
                var panelType = ObjectTypeToTagNumber(selectedPanelType);

                if (panelType == -1)
                {
                    return;
                }

                // Selection works by setting SelectedNode, so the move runs through the tree's
                // BeforeSelect and AfterSelect handlers. These may prompt about unsaved changes
                // before the panel is shown.
                foreach (TreeNode rootNode in treeView_Setup1.Nodes)
                {
                    var node = GetTreeNode(rootNode, panelType);

                    if (node != null)
                    {
                        treeView_Setup1.SelectedNode = node;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("Setup::SelectPanel  Exception  {0}", ex.ToString());
            }
        }


        public void SetOperatorRights(AccessRight accessRight)
        {
        }


        protected override void OnLoad(EventArgs e)
        {
            // Restores the saved window settings before the base load runs.
            LoadWindowSettings(UniLockObjectType.Setup);

            base.OnLoad(e);
        }


        protected override void OnClosing(CancelEventArgs e)
        {
            bool closeResult = false;

            try
            {
                // CheckForChanges returns true only when the user cancels the unsaved-changes
                // prompt, which keeps the window open. If it throws, closeResult stays false and
                // the panel and ping cleanup below is skipped.
                e.Cancel = CheckForChanges();

                if (!e.Cancel)
                {
                    closeResult = true;
                }
            }
            catch
            {
            }

            try
            {
                if (closeResult)
                {
                    // Every cached panel gets Closing, not just the shown one.
                    foreach (SetupPanelBase panel in m_SetupPanels.Values)
                    {
                        panel.Closing();
                    }

                    ULServiceClient.UniqueInstance.UnsubscribePingWindow(WindowNumber);
                }
            }
            catch
            {
            }

            base.OnClosing(e);
        }


        private void UiOnShown(object sender, EventArgs e)
        {
            // On first show the tree's enabled state is set before the default page is chosen, so
            // the buttons then reflect whatever panel that selection showed.
            EnableSetupTree();
            SelectDefaultPanel();

            AdjustPersistenceButtons();
        }


        private void UiOnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Event subscriptions are dropped only when the close has not been cancelled.
            if (!e.Cancel)
            {
                UnsubscribeToEvents();
            }
        }


        /// <summary>
        /// Saves only when a panel is shown and dirty. On OK the panel is reloaded and the method
        /// returns, and UserAborted shows nothing. NotAllowed from the picture folder page shows a
        /// pictures-not-found message. Every other result shows its own message, caption and
        /// exception, with an icon chosen from its fail severity.
        /// </summary>
        private void UiOnAccept(object sender, EventArgs e)
        {
            if (m_SelectedPanel != null)
            {
                if (IsDirty)
                {
                    var result = m_SelectedPanel.Persist();

                    if (result == UniLockDBResult.OK)
                    {
                        m_SelectedPanel.Populate();
                        return;
                    }

                    if (result == UniLockDBResult.UserAborted)
                    {
                    }
                    else if (m_SelectedPanel.ObjectType == UniLockObjectType.SetupPagePictureFolder &&
                             result == UniLockDBResult.NotAllowed)
                    {
                        ShowMessageBox(AdgangsEditorResources.ObjectPerson_PersonPicturesNotFound, null,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    }
                    else
                    {
                        ShowMessageBox(result.PersistenceMessage, result.PersistenceCaption, MessageBoxButtons.OK,
                            GetMessageBoxIcon(result.FailSeverity), result.UException);
                    }
                }
            }
        }


        private void UiOnUndo(object sender, EventArgs e)
        {
            // Reloads the shown panel, dropping unsaved edits, and re-enables it.
            // AdjustPersistenceButtons keeps tsbtnUndo enabled at all times.
            if (m_SelectedPanel != null)
            {
                m_SelectedPanel.Populate();
                m_SelectedPanel.Enabling(true);
            }
        }


        private void UiOnBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Prompting is skipped while the tree is disabled, so EnableSetupTree's switch to the
            // default page happens without asking about unsaved edits.
            if (treeView_Setup1.Enabled)
            {
                e.Cancel = CheckForChanges();
            }
        }


        private void UiOnAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView_Setup1.SelectedNode == null)
            {
                return;
            }

            bool showForm = false;

            // Every node's Tag is a numeric string set in InitializeComponent. Each lookup below
            // assumes a panel with that ObjectType was registered in InitializeSetupPanels, since
            // the dictionary indexer throws KeyNotFoundException for a missing key.
            int numberTag = int.Parse((string)e.Node.Tag);

            SetupPanelBase panel = null;

            switch (numberTag)
            {
                case 1:
                    panel = m_SetupPanels[UniLockObjectType.Setup];
                    break;
                // personstamdata
                case 11:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageMasterData];
                    break;
                // nogler og pinkode
                case 12:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageKeyAndPincode];
                    break;
                // navnekald
                case 13:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageSearchNames];
                    break;
                // billedmappe
                case 14:
                    panel = m_SetupPanels[UniLockObjectType.SetupPagePictureFolder];
                    break;
                // national settings
                case 16:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageLanguage];
                    break;
                // external component
                case 17:
                    panel = m_SetupPanels[UniLockObjectType.ExternalComponent];
                    break;
                case 171:
                    panel = m_SetupPanels[UniLockObjectType.ExternalComponentOnvif];
                    break;
                case 172:
                    panel = m_SetupPanels[UniLockObjectType.ExternalComponentMilestone];
                    break;
                // database
                case 2:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageDatabaseRoot];
                    break;
                // database Opsætning
                case 21:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageDatabase];
                    break;
                // database backup
                case 22:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageDbBackup];
                    break;
                // db import
                case 23:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageDbImport];
                    break;
                // db export
                case 24:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageDbExport];
                    break;
                // vedligehold db
                case 25:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageDatabaseMaintenance];
                    break;
                // tøm database
                case 26:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageDatabaseClear];
                    break;
                // logdatabse oprydning
                case 28:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageLogDBCleanup];
                    break;
                // Tag 27 opens the poll-control dialog instead of a panel.
                case 27:
                    showForm = true;
                    break;
                // polling
                case 3:
                    panel = m_SetupPanels[UniLockObjectType.SetupPagePollerService];
                    break;
                // administrer
                case 31:
                    panel = m_SetupPanels[UniLockObjectType.SetupPagePollerServiceAdministration];
                    break;
                // operatoradgang
                case 32:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageOperatorRights];
                    break;
                // polling og hardware
                case 33:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageHwPollSetup];
                    break;
                // stationer
                case 34:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageShare];
                    break;
                // kørende programmer
                case 35:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageActiveClients];
                    break;
                // servere 
                case 36:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageServere];
                    break;
                // webadgang
                case 361:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageWebControl];
                    break;
                // webAPI
                case 362:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageWebApi];
                    break;
                // sommertid
                case 37:
                    panel = m_SetupPanels[UniLockObjectType.SetupPageSummerTime];
                    break;
                default:
                    break;
            }

            // A chosen panel takes precedence, and the dialog opens only when no panel was chosen.
            // An unknown tag leaves both unset and nothing happens.
            if (panel != null)
            {
                ShowPanel(panel);
                return;
            }

            if (showForm)
            {
                WindowManager.ShowObjectForm(UniLockObjectType.SetupPagePollControl, ObjectViewKind.Dialog, 0, false);
                return;
            }
        }


        private void UiOnMessageToPoller(object sender, ClientToServerMessageEventArgs e)
        {
            // Forwards the export panel's request to the poller together with the current operator
            // session.
            ULServiceClient.UniqueInstance.Data.MessageToPoller(OperatorSession.SessionInfo, e.ClientToServerMessage,
                e.Oid, e.MiscInfo);
        }


        private void SubscribeToEvents()
        {
            // The system-info subscription is made unconditionally. The dispatcher events need a
            // created client that has a dispatcher; otherwise only a warning is traced, and those
            // events are missed until a reconnect resubscribes.
            ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged += OnSystemInfoChanged;

            if (ULServiceClient.IsCreated && ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.ExportTestResult += OnExportTestResult;
                ULServiceClient.UniqueInstance.EventDispatcher.ProgressEvent += OnProgressEvent;
                ULServiceClient.UniqueInstance.EventDispatcher.CompletedEvent += OnCompletedEvent;
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning(
                    "Setup::SubscribeToEvents - Kan ikke lave ExportTestResult, da event kanalen ikke er forbundet da setup vinduet blev created");
            }
        }


        private void UnsubscribeToEvents()
        {
            //Unscubscribe to events
            ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged -= OnSystemInfoChanged;

            // Uses the same guard as SubscribeToEvents, so it detaches exactly what could have
            // been attached.
            if (ULServiceClient.IsCreated && ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.ExportTestResult -= OnExportTestResult;
                ULServiceClient.UniqueInstance.EventDispatcher.ProgressEvent -= OnProgressEvent;
                ULServiceClient.UniqueInstance.EventDispatcher.CompletedEvent -= OnCompletedEvent;
            }
        }


        private void OnSystemInfoChanged(object sender, SystemInfoEventArgs eventArguments)
        {
            // Only changes whose NewValue is true are acted on. They re-evaluate the tree and ask
            // the poller controller to update.
            if (eventArguments.NewValue)
            {
                try
                {
                    SyvotoTrace.Tracer.TraceInformation("Setup::OnSystemInfoUpdated  Item={0}  Info={1}",
                        eventArguments.Item.ToString(),
                        eventArguments.Info?.ToString() ?? string.Empty);

                    EnableSetupTree();

                    ULServiceClient.UniqueInstance.PollerController.Update();
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
                }
            }
        }


        /// <summary>
        /// Returns true only when the user cancels; callers use that to veto a node change or a
        /// close. The prompt appears only for a shown, dirty panel that is not loading and is not
        /// the database page. Yes saves, and reloads only when the save succeeds; if the save fails
        /// the edits stay and navigation still proceeds. No reloads the panel and discards the
        /// edits.
        /// </summary>
        private bool CheckForChanges()
        {
            var abort = false;

            if (!m_InChecking)
            {
                try
                {
                    // The flag is reset in finally, so an exception from the dialog or the save
                    // does not leave later checks skipped.
                    m_InChecking = true;

                    //At runtime the controlManager is not set by abstractform if the form has no
                    //toolstrip. Because of this setup should not inherit from abstractForm when
                    //removing the toolstrip.
                    if (ControlManager != null &&
                        m_SelectedPanel != null &&
                        !IsLoading &&
                        m_SelectedPanel.ObjectType != UniLockObjectType.SetupPageDatabase)
                    {
                        if (IsDirty)
                        {
                            var objectChanged = new Dialogs.ObjectChanged("Ændringer ikke gemt",
                                $"Ændringerne i {treeView_Setup1.SelectedNode.Text} er ikke gemt", Icon);
                            var dialogResult = objectChanged.ShowDialog();

                            if (dialogResult == DialogResult.Cancel)
                            {
                                abort = true;
                            }
                            else if (dialogResult == DialogResult.Yes)
                            {
                                if (m_SelectedPanel.Persist() == UniLockDBResult.OK)
                                {
                                    m_SelectedPanel.Populate();
                                }
                            }
                            else
                            {
                                m_SelectedPanel.Populate();
                            }
                        }
                    }
                }
                finally
                {
                    m_InChecking = false;
                }
            }

            return abort;
        }


        private void AdjustPersistenceButtons()
        {
            // Accept follows the shown panel's dirty state, while undo stays enabled regardless.
            tsbtnAccept.Enabled = IsDirty;
            tsbtnUndo.Enabled = true;
        }


        /// <summary>
        /// Applies rights once per cached panel, because SetTextAndIcon adds a PageRightsInfo
        /// control whose presence makes later visits return early. Install-PC-only pages opened on
        /// another PC become read-only, and this takes precedence over operator rights. With the
        /// operator module on and a non-admin session, a panel with no page rights is hidden,
        /// unless it is one of the five root or group types. Otherwise the first matching right is
        /// applied.
        /// </summary>
        private void ManagedPanelRestriction(SetupPanelBase panel)
        {
            if (PageRightsInfoPresent(panel))
            {
                return;
            }

            if (InstallPcEditOnly(panel) && !AESession.CurrentSession.IsInstallPc)
            {
                ManagedPanelOperatorRight(panel, AccessRight.ReadOnly);
                SetTextAndIcon(panel, true, AccessRight.ReadOnly);
            }
            else if (OperatorModule.IsEnabled && !OperatorSession.IsAdminSession)
            {
                UniLockObjectType page =
                    OperatorSession.CurrentSession.Permissions.GetParentToChildPanel(panel.ObjectType);

                IEnumerable<KeyValuePair<UniLockObjectType, AccessRight>> panelPageRights =
                    OperatorSession.CurrentSession.Permissions.GetPanelPageRight(page, panel.ObjectType);

                if (!panelPageRights.Any() && panel.ObjectType != UniLockObjectType.Operator &&
                    panel.ObjectType != UniLockObjectType.Setup &&
                    panel.ObjectType != UniLockObjectType.SetupPageDatabaseRoot &&
                    panel.ObjectType != UniLockObjectType.SetupPagePollerService &&
                    panel.ObjectType != UniLockObjectType.SetupPageServere)
                {
                    ManagedPanelOperatorRight(panel, AccessRight.Hide);
                    SetTextAndIcon(panel, false, AccessRight.Hide);
                }
                else
                {
                    foreach (KeyValuePair<UniLockObjectType, AccessRight> opRight in panelPageRights)
                    {
                        // && binds tighter than ||. A right applies when its key is the panel's
                        // own type (except the Setup, database root and poller service roots), or
                        // when its key is ExternalComponent and the panel is the Onvif or
                        // Milestone child. For example, a ReadOnly right on ExternalComponent
                        // makes the Onvif panel read-only. If no right matches, no PageRightsInfo
                        // is added and the panel is evaluated again on its next showing.
                        if (panel.ObjectType == opRight.Key &&
                            panel.ObjectType != UniLockObjectType.Setup &&
                            panel.ObjectType != UniLockObjectType.SetupPageDatabaseRoot &&
                            panel.ObjectType != UniLockObjectType.SetupPagePollerService ||
                            UniLockObjectType.ExternalComponent == opRight.Key &&
                            (panel.ObjectType == UniLockObjectType.ExternalComponentOnvif ||
                             panel.ObjectType == UniLockObjectType.ExternalComponentMilestone))
                        {
                            ManagedPanelOperatorRight(panel, opRight.Value);
                            SetTextAndIcon(panel, false, opRight.Value);
                            break;
                        }
                    }
                }
            }
        }


        private bool PageRightsInfoPresent(SetupPanelBase panel)
        {
            // A panel that already carries a PageRightsInfo has had its restriction applied.
            return panel.Controls.OfType<PageRightsInfo>().Count() != 0;
        }


        /// <summary>
        /// Lists the pages that can be edited only on the install PC; ManagedPanelRestriction makes
        /// them read-only elsewhere.
        /// </summary>
        private bool InstallPcEditOnly(SetupPanelBase panel)
        {
            switch (panel.ObjectType)
            {
                case UniLockObjectType.SetupPageDatabase:
                case UniLockObjectType.SetupPageDatabaseClear:
                case UniLockObjectType.SetupPagePollerService:
                case UniLockObjectType.SetupPagePollerServiceAdministration:
                case UniLockObjectType.SetupPageShare:
                case UniLockObjectType.SetupPageDbExport:
                case UniLockObjectType.ExternalComponent:
                case UniLockObjectType.ExternalComponentMilestone:
                case UniLockObjectType.ExternalComponentOnvif:
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// The right is stored on the panel in every case, and ShowPanel checks it before
        /// populating. Hide and Denied remove all of the panel's controls, and ReadOnly disables
        /// each top-level control. Any other right leaves the controls as they are.
        /// </summary>
        private void ManagedPanelOperatorRight(SetupPanelBase panel, AccessRight right)
        {
            panel.OperatorRight = right;

            if (right == AccessRight.Hide || right == AccessRight.Denied)
            {
                panel.Controls.Clear();
            }
            else if (right == AccessRight.ReadOnly)
            {
                foreach (Control ctrl in panel.Controls)
                {
                    ctrl.Enabled = false;
                }
            }
        }


        private void SetTextAndIcon(SetupPanelBase panel, bool installPcOnly, AccessRight right)
        {
            // Reuses the panel's first existing PageRightsInfo and creates one only when there is
            // none, so this method adds at most one per panel.
            List<PageRightsInfo> pageRights = panel.Controls.OfType<PageRightsInfo>().ToList();

            PageRightsInfo pageOpRightsInfo = pageRights.Any() ? pageRights.First() : new PageRightsInfo();

            pageOpRightsInfo.CurrentDisplayRight = GetPageRight(installPcOnly, right);
            pageOpRightsInfo.Location = new Point(17, 10);
            pageOpRightsInfo.Visible = true;

            if (!pageRights.Any())
            {
                panel.Controls.Add(pageOpRightsInfo);
            }
        }


        /// <summary>
        /// installPcOnly overrides the access right. Otherwise ReadOnly maps to OpReadOnly, Hide or
        /// Denied to NoAccess, and anything else to OpFullAccess.
        /// </summary>
        private PageRight GetPageRight(bool installPcOnly, AccessRight right)
        {
            PageRight result = PageRight.OpFullAccess;

            if (installPcOnly)
            {
                result = PageRight.InstallPc;
            }
            else if (right == AccessRight.ReadOnly)
            {
                result = PageRight.OpReadOnly;
            }
            else if (right == AccessRight.Hide || right == AccessRight.Denied)
            {
                result = PageRight.NoAccess;
            }

            return result;
        }


        /// <summary>
        /// Inverse of the tag switch in UiOnAfterSelect. Tags encode tree position: one digit is a
        /// root, two digits a child of that root, and three digits a child of the two-digit node.
        /// For example, 361 (Webadgang) sits under 36 (Servere), which sits under 3
        /// (PollerService). Types with no node return -1.
        /// </summary>
        private int ObjectTypeToTagNumber(UniLockObjectType objectType)
        {
            int result = -1;

            switch (objectType)
            {
                case UniLockObjectType.Setup:
                    result = 1;
                    break;
                case UniLockObjectType.SetupPageMasterData:
                    result = 11;
                    break;
                case UniLockObjectType.SetupPageKeyAndPincode:
                    result = 12;
                    break;
                case UniLockObjectType.SetupPageSearchNames:
                    result = 13;
                    break;
                case UniLockObjectType.SetupPagePictureFolder:
                    result = 14;
                    break;
                case UniLockObjectType.SetupPageLanguage:
                    result = 16;
                    break;
                case UniLockObjectType.ExternalComponent:
                    result = 17;
                    break;
                case UniLockObjectType.ExternalComponentOnvif:
                    result = 171;
                    break;
                case UniLockObjectType.ExternalComponentMilestone:
                    result = 172;
                    break;
                case UniLockObjectType.SetupPageDatabaseRoot:
                    result = 2;
                    break;
                case UniLockObjectType.SetupPageDatabase:
                    result = 21;
                    break;
                case UniLockObjectType.SetupPageDbBackup:
                    result = 22;
                    break;
                case UniLockObjectType.SetupPageDbImport:
                    result = 23;
                    break;
                case UniLockObjectType.SetupPageDbExport:
                    result = 24;
                    break;
                case UniLockObjectType.SetupPageDatabaseMaintenance:
                    result = 25;
                    break;
                case UniLockObjectType.SetupPageDatabaseClear:
                    result = 26;
                    break;
                case UniLockObjectType.SetupPageLogDBCleanup:
                    result = 28;
                    break;
                case UniLockObjectType.SetupPagePollerService:
                    result = 3;
                    break;
                case UniLockObjectType.SetupPagePollerServiceAdministration:
                    result = 31;
                    break;
                case UniLockObjectType.SetupPageOperatorRights:
                    result = 32;
                    break;
                case UniLockObjectType.SetupPageHwPollSetup:
                    result = 33;
                    break;
                case UniLockObjectType.SetupPageShare:
                    result = 34;
                    break;
                case UniLockObjectType.SetupPageActiveClients:
                    result = 35;
                    break;
                case UniLockObjectType.SetupPageServere:
                    result = 36;
                    break;
                case UniLockObjectType.SetupPageWebControl:
                    result = 361;
                    break;
                case UniLockObjectType.SetupPageWebApi:
                    result = 362;
                    break;
                case UniLockObjectType.SetupPageSummerTime:
                    result = 37;
                    break;
            }

            return result;
        }


        /// <summary>
        /// Depth-first search that checks a node's children before the node itself and returns the
        /// first match, or null if neither the node nor any descendant has the tag. Every visited
        /// node's Tag is parsed, so each one needs a numeric string tag.
        /// </summary>
        private TreeNode GetTreeNode(TreeNode treeNode, int tagNumber)
        {
            TreeNode foundNode = null;

            if (treeNode.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in treeNode.Nodes)
                {
                    var node = GetTreeNode(childNode, tagNumber);

                    if (node != null)
                    {
                        return node;
                    }
                }
            }

            if (int.Parse((string)treeNode.Tag) == tagNumber)
            {
                foundNode = treeNode;
            }

            return foundNode;
        }


        /// <summary>
        /// Replaces the shown panel only if none is shown yet or the current one is neither locked
        /// nor dirty; otherwise the request is ignored and the current panel stays. The outgoing
        /// panel is deactivated before the swap.
        /// </summary>
        private void ShowPanel(SetupPanelBase panelToShow)
        {
            bool createNew = false;

            if (panelToShow == null)
            {
                return;
            }

            // Ignores a request to show the host container itself.
            if (ReferenceEquals(panelToShow, panel1))
            {
                return;
            }

            if (m_SelectedPanel == null)
            {
                createNew = true;
            }
            else if (!IsLocked && !IsDirty)
            {
                createNew = true;
                m_SelectedPanel.Activating(false);
            }

            if (createNew)
            {
                try
                {
                    m_SelectedPanel = panelToShow;

                    //This is disabled so that the document size is reset even there is scrollbars
                    //that are visible
                    panel1.AutoScroll = false;

                    // Clearing panel1 detaches the previous panel, which stays in m_SetupPanels
                    // for reuse.
                    panel1.Controls.Clear();
                    panel1.Controls.Add(m_SelectedPanel);

                    //This is enabled so that the scrollbars will be enabled again
                    panel1.AutoScroll = true;

                    // Restrictions are applied after the panel is added, since they work on its
                    // controls and may clear them.
                    ManagedPanelRestriction(m_SelectedPanel);

                    // Lets pending window messages, such as layout of the newly added panel, be
                    // processed before populating starts.
                    Application.DoEvents();

                    // Hidden panels stay empty and are neither populated nor activated.
                    if (m_SelectedPanel.OperatorRight != AccessRight.Hide)
                    {
                        m_SelectedPanel.PopulateReadOnly();
                        m_SelectedPanel.Populate();
                        m_SelectedPanel.Activating(true);
                        m_SelectedPanel.Enabling(true);
                    }
                }
                finally
                {
                    // ShowUserMessage runs even if populating or activating throws.
                    m_SelectedPanel.ShowUserMessage();
                }
            }
        }


        /// <summary>
        /// Runs through SafeInvoker with this form, and returns early if the form is already
        /// disposed. The tree is changed only when the computed state differs from m_LastTreeState.
        /// When the tree becomes disabled, the default page is selected.
        /// </summary>
        private void EnableSetupTree()
        {
            SafeInvoker.Call(new Action(() =>
            {
                try
                {
                    if (IsDisposed)
                    {
                        return;
                    }

                    var currentState = GetTreeState();

                    if (currentState != m_LastTreeState)
                    {
                        treeView_Setup1.Enabled = currentState == TreeState.Enabled;
                        // Repaints at once so the new enabled or disabled look shows immediately.
                        treeView_Setup1.Refresh();

                        if (!treeView_Setup1.Enabled)
                        {
                            SelectDefaultPanel();
                        }

                        m_LastTreeState = currentState;
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                }
            }), this);
        }


        /// <summary>
        /// Enabled only when the system reports ready; never returns Unknown.
        /// </summary>
        private TreeState GetTreeState()
        {
            TreeState newTreeState = TreeState.Disabled;

            if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
            {
                newTreeState = TreeState.Enabled;
            }

            return newTreeState;
        }


        /// <summary>
        /// Handles only ExportDriverTestResult payloads, sending them to the export panel whether
        /// or not it is the shown one. Errors are traced.
        /// </summary>
        private void OnExportTestResult(ULPollerServerEventArgs Obj)
        {
            try
            {
                if (Obj.PollerData is ExportDriverTestResult)
                {
                    ExportDriverTestResult TestEvent = (ExportDriverTestResult)Obj.PollerData;
                    SyvotoTrace.Tracer.TraceInformation("Setup::OnExportTestResult  Test result received: {0} - {1}",
                        TestEvent.Path, TestEvent.Result);

                    SPExportMain ExportPanel =
                        m_SetupPanels[UniLockObjectType.SetupPageDbExport] as SPExportMain;
                    ExportPanel?.OnExportTestResult(TestEvent);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("Setup::OnExportTestResult  Exception  {0}", ex.ToString());
            }
        }


        private void OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // Offers the event to each panel implementing IAsyncTaskEvents, in dictionary
            // enumeration order, and stops at the first that reports it handled, so later panels
            // never see it.
            SafeInvoker.Call(new Action(() =>
            {
                foreach (var panel in (from p in m_SetupPanels.Values
                    where p is IAsyncTaskEvents
                    select p).Cast<IAsyncTaskEvents>())
                {
                    if (panel.OnProgressEvent(progressEvent).IsHandled())
                    {
                        break;
                    }
                }
            }), this);
        }


        private void OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            // Same dispatch as OnProgressEvent, applied to completion events.
            SafeInvoker.Call(new Action(() =>
            {
                foreach (var panel in (from p in m_SetupPanels.Values
                    where p is IAsyncTaskEvents
                    select p).Cast<IAsyncTaskEvents>())
                {
                    if (panel.OnCompletedEvent(completedEvent).IsHandled())
                    {
                        break;
                    }
                }
            }), this);
        }


        private void Setup_Activated(object sender, EventArgs e)
        {
        }


        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns imageList_Setup1.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the tree from the leaves up, then gives each node the numeric Tag that
        /// ObjectTypeToTagNumber and UiOnAfterSelect rely on. It also wires tree selection, toolbar
        /// clicks and form events. ImageIndex values are positions in imageList_Setup1, whose
        /// images load from the form's resources. Only tsbtnAccept and tsbtnUndo are placed on
        /// setupToolStrip.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            TreeNode treeNodeMasterData = new TreeNode("Person stamdata", 3, 3);
            TreeNode treeNodeSearchNames = new TreeNode("Udfyldning af søgenavn", 5, 5);
            TreeNode treeNodeKeyData = new TreeNode("Nøgledata og PIN-kode", 4, 4);
            TreeNode treeNodePicturePath = new TreeNode("Angivelse af billedmappe", 9, 9);
            TreeNode treeNodeLanguage = new TreeNode("Sprog", 23, 23);
            TreeNode treeNodeOnvif = new TreeNode("Onvif", 22, 22);
            TreeNode treeNodeMilestone = new TreeNode("Milestone", 22, 22);
            TreeNode treeNodeExternalComponents = new TreeNode("Eksterne komponenter", 24, 24,
                new TreeNode[] { treeNodeOnvif, treeNodeMilestone });
            TreeNode treeNodeProgramSettings = new TreeNode("Programindstillinger",
                new TreeNode[]
                {
                    treeNodeMasterData, treeNodeSearchNames, treeNodeKeyData, treeNodePicturePath, treeNodeLanguage,
                    treeNodeExternalComponents
                });
            TreeNode treeNodeDbSetup = new TreeNode("Opsætning", 6, 6);
            TreeNode treeNodeDbBackup = new TreeNode("Backup", 7, 7);
            TreeNode treeNodeDbImport = new TreeNode("Import af data", 11, 11);
            TreeNode treeNodeDbExport = new TreeNode("Eksport af data", 12, 12);
            TreeNode treeNodeDbMaintain = new TreeNode("Vedligehold database", 14, 14);
            TreeNode treeNodeLogDbCleanup = new TreeNode("Logdatabase oprydning", 10, 10);
            TreeNode treeNodeDbClear = new TreeNode("Tøm database", 21, 21);
            TreeNode treeNodeDatabase = new TreeNode("Database", 1, 1,
                new TreeNode[]
                {
                    treeNodeDbSetup, treeNodeDbBackup, treeNodeDbImport, treeNodeDbExport, treeNodeDbMaintain,
                    treeNodeLogDbCleanup, treeNodeDbClear
                });
            TreeNode treeNodeAdministration = new TreeNode("Administrer", 18, 18);
            TreeNode treeNodeUserAccount = new TreeNode("Brugerkonto", 25, 25);
            TreeNode treeNodePolling = new TreeNode("Polling", 15, 15);
            TreeNode treeNodeShare = new TreeNode("Ekstra arbejdsstationer", 17, 17);
            TreeNode treeNodeActiveClients = new TreeNode("Kørende programmer", 16, 16);
            TreeNode treeNodeWebControl = new TreeNode("Webadgang", 28, 28);
            TreeNode treeNodeWebApi = new TreeNode("WebAPI", 27, 27);
            TreeNode treeNodeServere = new TreeNode("Servere", 26, 26,
                new TreeNode[] { treeNodeWebControl, treeNodeWebApi });
            TreeNode treeNodeSummerTime = new TreeNode("Sommertid", 19, 19);
            TreeNode treeNodePollerService = new TreeNode("PollerService", 8, 8,
                new TreeNode[]
                {
                    treeNodeAdministration, treeNodeUserAccount, treeNodePolling, treeNodeShare,
                    treeNodeActiveClients, treeNodeServere, treeNodeSummerTime
                });
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Setup));
            splitContainer1 = new SplitContainer();
            treeView_Setup1 = new TreeView();
            imageList_Setup1 = new ImageList(components);
            panel1 = new ULPanel();
            setupToolStrip = new ToolStrip();
            tsbtnAccept = new ToolStripButton();
            tsbtnUndo = new ToolStripButton();
            toolStripButton_Setup_Accept = new ToolStripButton();
            toolStripButton_Setup_Undo = new ToolStripButton();
            toolStripPanel_Setup1 = new ToolStripPanel();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            setupToolStrip.SuspendLayout();
            toolStripPanel_Setup1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(0, 25);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(treeView_Setup1);
            splitContainer1.Panel2.Controls.Add(panel1);
            splitContainer1.Size = new Size(855, 702);
            splitContainer1.SplitterDistance = 214;
            splitContainer1.TabIndex = 1;
            // 
            // treeView_Setup1
            // 
            treeView_Setup1.Dock = DockStyle.Fill;
            treeView_Setup1.FullRowSelect = true;
            treeView_Setup1.HideSelection = false;
            treeView_Setup1.ImageIndex = 0;
            treeView_Setup1.ImageList = imageList_Setup1;
            treeView_Setup1.ItemHeight = 18;
            treeView_Setup1.Location = new Point(0, 0);
            treeView_Setup1.Name = "treeView_Setup1";
            treeNodeMasterData.ImageIndex = 3;
            treeNodeMasterData.Name = "Setup_TreeNode11";
            treeNodeMasterData.SelectedImageIndex = 3;
            treeNodeMasterData.Tag = "11";
            treeNodeMasterData.Text = "Person stamdata";
            treeNodeSearchNames.ImageIndex = 5;
            treeNodeSearchNames.Name = "Setup_TreeNode12";
            treeNodeSearchNames.SelectedImageIndex = 5;
            treeNodeSearchNames.Tag = "13";
            treeNodeSearchNames.Text = "Udfyldning af søgenavn";
            treeNodeKeyData.ImageIndex = 4;
            treeNodeKeyData.Name = "Setup_TreeNode13";
            treeNodeKeyData.SelectedImageIndex = 4;
            treeNodeKeyData.Tag = "12";
            treeNodeKeyData.Text = "Nøgledata og PIN-kode";
            treeNodePicturePath.ImageIndex = 9;
            treeNodePicturePath.Name = "PersonPicturePath";
            treeNodePicturePath.SelectedImageIndex = 9;
            treeNodePicturePath.Tag = "14";
            treeNodePicturePath.Text = "Angivelse af billedmappe";
            treeNodeLanguage.ImageIndex = 23;
            treeNodeLanguage.Name = "tviLanguage";
            treeNodeLanguage.SelectedImageIndex = 23;
            treeNodeLanguage.Tag = "16";
            treeNodeLanguage.Text = "Sprog";
            treeNodeOnvif.ImageIndex = 22;
            treeNodeOnvif.Name = "tviOnvifComponents";
            treeNodeOnvif.SelectedImageIndex = 22;
            treeNodeOnvif.Tag = "171";
            treeNodeOnvif.Text = "Onvif";
            treeNodeMilestone.ImageIndex = 22;
            treeNodeMilestone.Name = "tviMilestoneComponents";
            treeNodeMilestone.SelectedImageIndex = 22;
            treeNodeMilestone.Tag = "172";
            treeNodeMilestone.Text = "Milestone";
            treeNodeExternalComponents.ImageIndex = 24;
            treeNodeExternalComponents.Name = "tviExternalComponents";
            treeNodeExternalComponents.SelectedImageIndex = 24;
            treeNodeExternalComponents.Tag = "17";
            treeNodeExternalComponents.Text = "Eksterne komponenter";
            treeNodeProgramSettings.Name = "Setup_TreeNodeRoot1";
            treeNodeProgramSettings.Tag = "1";
            treeNodeProgramSettings.Text = "Programindstillinger";
            treeNodeDbSetup.ImageIndex = 6;
            treeNodeDbSetup.Name = "tviDBSetup";
            treeNodeDbSetup.SelectedImageIndex = 6;
            treeNodeDbSetup.Tag = "21";
            treeNodeDbSetup.Text = "Opsætning";
            treeNodeDbBackup.ImageIndex = 7;
            treeNodeDbBackup.Name = "tviDbBackup";
            treeNodeDbBackup.SelectedImageIndex = 7;
            treeNodeDbBackup.Tag = "22";
            treeNodeDbBackup.Text = "Backup";
            treeNodeDbImport.ImageIndex = 11;
            treeNodeDbImport.Name = "tviImportDb";
            treeNodeDbImport.SelectedImageIndex = 11;
            treeNodeDbImport.Tag = "23";
            treeNodeDbImport.Text = "Import af data";
            treeNodeDbExport.ImageIndex = 12;
            treeNodeDbExport.Name = "tviExportDb";
            treeNodeDbExport.SelectedImageIndex = 12;
            treeNodeDbExport.Tag = "24";
            treeNodeDbExport.Text = "Eksport af data";
            treeNodeDbMaintain.ImageIndex = 14;
            treeNodeDbMaintain.Name = "tviMaintainDb";
            treeNodeDbMaintain.SelectedImageIndex = 14;
            treeNodeDbMaintain.Tag = "25";
            treeNodeDbMaintain.Text = "Vedligehold database";
            treeNodeLogDbCleanup.ImageIndex = 10;
            treeNodeLogDbCleanup.Name = "tviLogDBCleanup";
            treeNodeLogDbCleanup.SelectedImageIndex = 10;
            treeNodeLogDbCleanup.Tag = "28";
            treeNodeLogDbCleanup.Text = "Logdatabase oprydning";
            treeNodeDbClear.ImageIndex = 21;
            treeNodeDbClear.Name = "tviDeleteDbData";
            treeNodeDbClear.SelectedImageIndex = 21;
            treeNodeDbClear.Tag = "26";
            treeNodeDbClear.Text = "Tøm database";
            treeNodeDatabase.ImageIndex = 1;
            treeNodeDatabase.Name = "tviDbSettings";
            treeNodeDatabase.SelectedImageIndex = 1;
            treeNodeDatabase.Tag = "2";
            treeNodeDatabase.Text = "Database";
            treeNodeAdministration.ImageIndex = 18;
            treeNodeAdministration.Name = "Node0";
            treeNodeAdministration.SelectedImageIndex = 18;
            treeNodeAdministration.Tag = "31";
            treeNodeAdministration.Text = "Administrer";
            treeNodeUserAccount.ImageIndex = 25;
            treeNodeUserAccount.Name = "Node0";
            treeNodeUserAccount.SelectedImageIndex = 25;
            treeNodeUserAccount.Tag = "32";
            treeNodeUserAccount.Text = "Brugerkonto";
            treeNodePolling.ImageIndex = 15;
            treeNodePolling.Name = "Node0";
            treeNodePolling.SelectedImageIndex = 15;
            treeNodePolling.Tag = "33";
            treeNodePolling.Text = "Polling";
            treeNodeShare.ImageIndex = 17;
            treeNodeShare.Name = "tviShare";
            treeNodeShare.SelectedImageIndex = 17;
            treeNodeShare.Tag = "34";
            treeNodeShare.Text = "Ekstra arbejdsstationer";
            treeNodeActiveClients.ImageIndex = 16;
            treeNodeActiveClients.Name = "tviActiveClients";
            treeNodeActiveClients.SelectedImageIndex = 16;
            treeNodeActiveClients.Tag = "35";
            treeNodeActiveClients.Text = "Kørende programmer";
            treeNodeActiveClients.ToolTipText = "Oversigt over kørende UniLock 2.0 programmer";
            treeNodeWebControl.ImageIndex = 28;
            treeNodeWebControl.Name = "tviDBSetup";
            treeNodeWebControl.SelectedImageIndex = 28;
            treeNodeWebControl.Tag = "361";
            treeNodeWebControl.Text = "Webadgang";
            treeNodeWebApi.ImageIndex = 27;
            treeNodeWebApi.Name = "tviWebAPI";
            treeNodeWebApi.SelectedImageIndex = 27;
            treeNodeWebApi.Tag = "362";
            treeNodeWebApi.Text = "WebAPI";
            treeNodeServere.ImageIndex = 26;
            treeNodeServere.Name = "tviServere";
            treeNodeServere.SelectedImageIndex = 26;
            treeNodeServere.Tag = "36";
            treeNodeServere.Text = "Servere";
            treeNodeSummerTime.ImageIndex = 19;
            treeNodeSummerTime.Name = "tviSummerTime";
            treeNodeSummerTime.SelectedImageIndex = 19;
            treeNodeSummerTime.Tag = "37";
            treeNodeSummerTime.Text = "Sommertid";
            treeNodePollerService.ImageIndex = 8;
            treeNodePollerService.Name = "tviPollerService";
            treeNodePollerService.SelectedImageIndex = 8;
            treeNodePollerService.Tag = "3";
            treeNodePollerService.Text = "PollerService";
            treeView_Setup1.Nodes.AddRange(new TreeNode[]
            {
                treeNodeProgramSettings, treeNodeDatabase, treeNodePollerService
            });
            treeView_Setup1.SelectedImageIndex = 0;
            treeView_Setup1.Size = new Size(210, 698);
            treeView_Setup1.TabIndex = 0;
            treeView_Setup1.BeforeSelect += UiOnBeforeSelect;
            treeView_Setup1.AfterSelect += UiOnAfterSelect;
            // 
            // imageList_Setup1
            // 
            imageList_Setup1.ImageStream = (ImageListStreamer)resources.GetObject("imageList_Setup1.ImageStream");
            imageList_Setup1.TransparentColor = Color.Transparent;
            imageList_Setup1.Images.SetKeyName(0, "Hammer 16 n p.png");
            imageList_Setup1.Images.SetKeyName(1, "Database 16 n p.png");
            imageList_Setup1.Images.SetKeyName(2, "Info Round Blue 16 n p.png");
            imageList_Setup1.Images.SetKeyName(3, "User 3 16 n p.png");
            imageList_Setup1.Images.SetKeyName(4, "Key 16 n p.png");
            imageList_Setup1.Images.SetKeyName(5, "Search 2 16 n p.png");
            imageList_Setup1.Images.SetKeyName(6, "Database Options 16 n p.png");
            imageList_Setup1.Images.SetKeyName(7, "Backup to Hard Drive 16 n p.png");
            imageList_Setup1.Images.SetKeyName(8, "WorkingProgress16x16.png");
            imageList_Setup1.Images.SetKeyName(9, "PictureFolder16x16.png");
            imageList_Setup1.Images.SetKeyName(10, "Delete Database Record 16 n i32.ico");
            imageList_Setup1.Images.SetKeyName(11, "Database Check In 16 n p.png");
            imageList_Setup1.Images.SetKeyName(12, "Database Check Out 16 n p.png");
            imageList_Setup1.Images.SetKeyName(13, "IMG153-World-Wide-Web-16-n-p-16x16.png");
            imageList_Setup1.Images.SetKeyName(14, "DatabaseMaintain16x16.png");
            imageList_Setup1.Images.SetKeyName(15, "Poller 16 n p.png");
            imageList_Setup1.Images.SetKeyName(16, "Editor 16 n p.png");
            imageList_Setup1.Images.SetKeyName(17, "Station16.png");
            imageList_Setup1.Images.SetKeyName(18, "IMG153_PollerService_Admin_16.png");
            imageList_Setup1.Images.SetKeyName(19, "cream-choco-icon116invert.png");
            imageList_Setup1.Images.SetKeyName(20, "Contact 16 n p.png");
            imageList_Setup1.Images.SetKeyName(21, "Delete Database 16 n p.png");
            imageList_Setup1.Images.SetKeyName(22, "Security-Camera-icon16.png");
            imageList_Setup1.Images.SetKeyName(23, "flag_denmark_16x16.png");
            imageList_Setup1.Images.SetKeyName(24, "Backup to DVD 16 h p.png");
            imageList_Setup1.Images.SetKeyName(25, "userAccount16x16.png");
            imageList_Setup1.Images.SetKeyName(26, "IMG153-Server-16x16.png");
            imageList_Setup1.Images.SetKeyName(27, "IMG153-Server-API-16x16.png");
            imageList_Setup1.Images.SetKeyName(28, "IMG153-Server-Web-16x16.png");
            // 
            // panel1
            // 
            panel1.AutoSize = true;
            panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel1.DisableScrollToControl = true;
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(633, 698);
            panel1.TabIndex = 0;
            // 
            // setupToolStrip
            // 
            setupToolStrip.Dock = DockStyle.None;
            setupToolStrip.Items.AddRange(new ToolStripItem[] { tsbtnAccept, tsbtnUndo });
            setupToolStrip.Location = new Point(3, 0);
            setupToolStrip.Name = "setupToolStrip";
            setupToolStrip.Size = new Size(58, 25);
            setupToolStrip.TabIndex = 1;
            setupToolStrip.Text = "toolStrip1";
            // 
            // tsbtnAccept
            // 
            tsbtnAccept.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbtnAccept.Image = Properties.Resources.IMG153_Green_Checkmark_16x16_n_p;
            tsbtnAccept.ImageTransparentColor = Color.Magenta;
            tsbtnAccept.Name = "tsbtnAccept";
            tsbtnAccept.Size = new Size(23, 22);
            tsbtnAccept.ToolTipText = "Gem objekt";
            tsbtnAccept.Click += UiOnAccept;
            // 
            // tsbtnUndo
            // 
            tsbtnUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbtnUndo.Image = Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            tsbtnUndo.ImageTransparentColor = Color.Magenta;
            tsbtnUndo.Name = "tsbtnUndo";
            tsbtnUndo.Size = new Size(23, 22);
            tsbtnUndo.ToolTipText = "Genindlæs";
            tsbtnUndo.Click += UiOnUndo;
            // 
            // toolStripButton_Setup_Accept
            // 
            toolStripButton_Setup_Accept.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton_Setup_Accept.Enabled = false;
            toolStripButton_Setup_Accept.Image = Properties.Resources.IMG153_Blue_Checkmark_16_n_p_16x16;
            toolStripButton_Setup_Accept.ImageTransparentColor = Color.Magenta;
            toolStripButton_Setup_Accept.Name = "toolStripButton_Setup_Accept";
            toolStripButton_Setup_Accept.Size = new Size(23, 22);
            toolStripButton_Setup_Accept.Text = "toolStripButton1";
            toolStripButton_Setup_Accept.Click += UiOnAccept;
            // 
            // toolStripButton_Setup_Undo
            // 
            toolStripButton_Setup_Undo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton_Setup_Undo.Enabled = false;
            toolStripButton_Setup_Undo.Image = Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            toolStripButton_Setup_Undo.ImageTransparentColor = Color.Magenta;
            toolStripButton_Setup_Undo.Name = "toolStripButton_Setup_Undo";
            toolStripButton_Setup_Undo.Size = new Size(23, 22);
            toolStripButton_Setup_Undo.Text = "toolStripButton2";
            toolStripButton_Setup_Undo.Click += UiOnUndo;
            // 
            // toolStripPanel_Setup1
            // 
            toolStripPanel_Setup1.Controls.Add(setupToolStrip);
            toolStripPanel_Setup1.Dock = DockStyle.Top;
            toolStripPanel_Setup1.Location = new Point(0, 0);
            toolStripPanel_Setup1.Name = "toolStripPanel_Setup1";
            toolStripPanel_Setup1.Orientation = Orientation.Horizontal;
            toolStripPanel_Setup1.RowMargin = new Padding(3, 0, 0, 0);
            toolStripPanel_Setup1.Size = new Size(855, 25);
            // 
            // Setup
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(855, 727);
            Controls.Add(splitContainer1);
            Controls.Add(toolStripPanel_Setup1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            MinimizeBox = false;
            Name = "Setup";
            Text = "Indstillinger";
            Activated += Setup_Activated;
            FormClosing += UiOnFormClosing;
            Shown += UiOnShown;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            setupToolStrip.ResumeLayout(false);
            setupToolStrip.PerformLayout();
            toolStripPanel_Setup1.ResumeLayout(false);
            toolStripPanel_Setup1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }


        /// <summary>
        /// Tree state tracked by EnableSetupTree. Unknown is the default value of m_LastTreeState
        /// and is never computed, so the first evaluation always differs from it.
        /// </summary>
        private enum TreeState
        {
            Unknown,
            Disabled,
            Enabled
        }
    }
}
