/*
 * Shows a tree of poller objects (control units, localities and locality connections) filtered by
 * online status, beside a pane that displays one of several prebuilt detail controls for the
 * selected node. The constructor prepares the tree images and the tree handler; OnShown then
 * builds the filter list, creates the tree, selects the first node, hooks events and binds the
 * first detail window, while closing unhooks and unbinds everything again. Selecting a node picks
 * a detail control from the loaded poller object data or from the OID type, subscribes it to that
 * object's Updated event and hides the previously shown control. Poller state events are passed to
 * the tree handler through SafeInvoker, and commands raised by the detail controls are forwarded
 * to the service as messages to the poller. m_SelectedOid, m_ActiveDetailWindow and m_FilterList
 * are the state these paths share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection;
using Syvoto.UniLock.AdgangsEditor.Properties;
using PollerClientCommunication = Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.AdgangsEditor
{ 
    public partial class PollerOverview : OperatorRightsBase, ILayoutForm, IPositionedForm, IULForm, IOperatorRights
    {
        /// <summary>
        /// Raised at the end of OnLoad, after the window settings are loaded and the base load has
        /// run.
        /// </summary>
        public override event Action<IOperatorRights> FormLoaded;
        /// <summary>
        /// The detail control currently shown; BindDetailWindow hides it when a different control
        /// takes over.
        /// </summary>
        private Control m_ActiveDetailWindow;
        /// <summary>
        /// Looks up tree nodes by OID through FindTreeNodeFromOID, so every node Tag must be a
        /// boxed long.
        /// </summary>
        private readonly ITreeViewSearch<long, TreeNode, TreeNode> m_TreeSearch;
        /// <summary>
        /// Node statuses that stay visible in the tree. It is null until SetupFilterList runs in
        /// OnShown, and OnChangeTreeFilter edits this same list in place.
        /// </summary>
        private List<ULNodeStatus> m_FilterList;
        private readonly PollerOverviewTreeHandler m_PollerOverviewTreeHandler;
        /// <summary>
        /// Starts as true, so the first Ok status reported by OnPollerUpdated does not rebuild the
        /// tree; only a return from Error does.
        /// </summary>
        private bool m_PollerServiceRunning = true;
        /// <summary>
        /// OID of the selected node, or 0 when nothing is selected; the jump button and its image
        /// are driven from this value.
        /// </summary>
        private long m_SelectedOid;

        public PollerOverview()
        {
            InitializeComponent();

            // The same pair of types is used in GetOperatorRights to look up this window's
            // permissions.
            ObjectType = UniLockObjectType.Application;
            SubObjectType = UniLockObjectType.ConnectOverview;

            // The panel receives the right from GetOperatorRights, which yields FullRW when no
            // operator check applies and Deny when the lookup throws.
            uc_AccessRestrictable.DisplayRight = PageRight.Halt;
            uc_AccessRestrictable.IsInstallPc = AESession.CurrentSession.IsInstallPc;
            uc_AccessRestrictable.CurrentAccessRight = GetOperatorRights();

            // OnChangeTreeFilter casts these tags back to ULNodeStatus, so each of the four filter
            // checkboxes must carry one.
            cb_FilterNotPolled.Tag = ULNodeStatus.Waiting;
            cb_FilterOffline.Tag = ULNodeStatus.OffLine;
            cb_FilterOnline.Tag = ULNodeStatus.OnLine;
            cb_FilterUnknownStatus.Tag = ULNodeStatus.Unknown;

            m_SelectedOid = 0;
            
            // NodeSorter is set before any nodes exist, so nodes are kept sorted as they are added
            // and when SortTreeOverview runs after a rename.
            tv_Overview.TreeViewNodeSorter = new NodeSorter();
            m_TreeSearch = new TreeViewSearch<long, TreeNode, TreeNode>(tv_Overview, FindTreeNodeFromOID);

            // Each element image is registered under its PollerTreeElement key before the tree's
            // ImageList is built from it.
            var imagelist = new PollerTreeImagelist(new Size(24, 16), 16);

            imagelist.AddTreeElementImage(PollerTreeElement.ControlPoint, Resources.IMG153_Exit_Door_1_16_n_p_16x16);
            imagelist.AddTreeElementImage(PollerTreeElement.Locality, Resources.IMG153_Home_3_16_n_p_16x16);
            imagelist.AddTreeElementImage(PollerTreeElement.LocalityPolling, Resources.IMG153_Stopwatch_16_n_p);
            imagelist.AddTreeElementImage(PollerTreeElement.LocalityConnection, Resources.Telephone_Modem);
            
            tv_Overview.ImageList = imagelist.CreateImageListForTree();
            // The ColorDepth is set after the list is created and handed to the tree.
            tv_Overview.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            // m_FilterList is still unset at this point; SetupFilterList gives the handler its
            // FilterList before the first CreateTree call in OnShown.
            m_PollerOverviewTreeHandler = new PollerOverviewTreeHandler(imagelist, tv_Overview, m_TreeSearch, m_FilterList);
        }
        
        public UniLockObjectType ObjectType { get; set; }
        public UniLockObjectType SubObjectType { get; set; }

        /// <summary>
        /// Closes the form through CloseForm, so the normal closing handlers still run, including
        /// unhooking events and unbinding detail windows.
        /// </summary>
        public override void ForceClose()
        {
            CloseForm();
        }

        /// <summary>
        /// The window number is fixed to the PollerOverview object type, and the setter ignores any
        /// value assigned to it.
        /// </summary>
        public override int WindowNumber
        {
            get => (int) UniLockObjectType.PollerOverview;
            set { }
        }

        /// <summary>
        /// Deny, Inactive and Locked disable the filter group and the whole detail pane; any other
        /// right enables both.
        /// </summary>
        public void SetOperatorRights(AccessRight accessRight)
        {
            switch (accessRight)
            {
                case AccessRight.Deny:
                case AccessRight.Inactive:
                case AccessRight.Locked:
                    gb_Filter.Enabled = sc_PollerOverview.Panel2.Enabled = false;
                    break;
                default:
                    gb_Filter.Enabled = sc_PollerOverview.Panel2.Enabled = true;
                    break;
            }

            // The tree stays enabled under every right, so an operator without rights can still
            // browse nodes but cannot act on the detail controls.
            tv_Overview.Enabled = true; 
        }



        /// <summary>
        /// The tree handler finds and selects the node for the OID, and this form is passed along
        /// as its UI context.
        /// </summary>
        public void SetActiveOID(long oid)
        {
            m_PollerOverviewTreeHandler.SelectNode(oid, this);
        }

        /// <summary>
        /// Maps a detail window type to the matching detail control, with the same mapping as
        /// GetDetailWindow but without its fallback or warning. None and unmatched types return
        /// default(TBinder). The cast goes through object, so TBinder must be a type the control
        /// really implements, or an InvalidCastException is thrown.
        /// </summary>
        public TBinder GetPollerBinderInterface<TBinder>(PollerClientCommunication.DetailWindowType treeLocation)
        {
            IDWPollerBinder item = null;
            switch (treeLocation)
            {
                case PollerClientCommunication.DetailWindowType.ControlUnit:
                    item = m_UcControlPoint;
                    break;
                case PollerClientCommunication.DetailWindowType.Com:
                    item = uc_COMLocality;
                    break;
                case PollerClientCommunication.DetailWindowType.Usb:
                    item = uc_USBLocality;
                    break;
                case PollerClientCommunication.DetailWindowType.IP:
                    item = uc_IPLocality;
                    break;
                case PollerClientCommunication.DetailWindowType.TimedIPConnection:
                    item = uc_TimedIPLocalityConnection;
                    break;
                case PollerClientCommunication.DetailWindowType.TimedIP:
                    item = uc_TimedIPLocality;
                    break;
                case PollerClientCommunication.DetailWindowType.Hayes:
                    item = uc_LocalityConnectionHayesModem;
                    break;
                case PollerClientCommunication.DetailWindowType.CV17:
                    item = uc_LocalityConnectionCV17;
                    break;
                case PollerClientCommunication.DetailWindowType.TimedModem:
                    item = uc_TimedModemLocality;
                    break;
            }

            if (item == null)
                return default(TBinder);

            return (TBinder) (object) item;
        }

        /// <summary>
        /// Match callback for m_TreeSearch: it returns the node only when its Tag equals the OID. A
        /// node whose Tag is not a long makes the unboxing throw.
        /// </summary>
        private TreeNode FindTreeNodeFromOID(long oid, TreeNode node)
        {
            if ((long) node.Tag != oid)
                return null;

            return node;
        }

        /// <summary>
        /// Only control units, localities and timed IP locality connections affect this view; for
        /// example, an OID of any other type is ignored by OnObjectUpdated.
        /// </summary>
        private bool IsObjectRelevant(long oid)
        {
            var objectRelevantTypes = new List<UniLockObjectType>();
            objectRelevantTypes.Add(UniLockObjectType.ControlUnit);
            objectRelevantTypes.Add(UniLockObjectType.Locality);
            objectRelevantTypes.Add(UniLockObjectType.LocalityConnectionIPTimed);

            var type = UniLockOID.GetTypeFromOID(oid);
            var result = objectRelevantTypes.Contains(type);

            return result;
        }

        /// <summary>
        /// Runs when the poller state reports an object change. It refreshes the node text, adds or
        /// updates the node from a freshly loaded node list, and then redraws the detail pane if
        /// the changed object is the one selected.
        /// </summary>
        private void OnObjectUpdated(long oid, ITreeNodeInfo updatedObjectCached)
        {
            if (!IsObjectRelevant(oid))
                return;

            UpdateSearchName(oid);
            // The full node list is loaded on each update because AddOrUpdateNode needs it
            // alongside the changed object.
            UTPollerClient.State.LoadTreeNodeInfoList(out var treeNodeList);

            try
            {
                AddOrUpdateNode(oid, updatedObjectCached, treeNodeList);
            }
            catch (Exception e)
            {
                // A failure while updating the tree is traced as a warning and does not stop the
                // refresh of the selected node that follows.
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(e.Message, false, 2));
            }

            UpdateSelectedNode(oid);
        }

        /// <summary>
        /// Deletion and status changes may arrive from outside the UI thread, so both are
        /// marshalled to this form before the tree handler touches the tree.
        /// </summary>
        private void OnObjectDeleted(long oid)
        {
            SafeInvoker.Call(()=> m_PollerOverviewTreeHandler.OnObjectDeleted(oid), this);
        }

        private void OnPollerStatusChange(ObjectOnlineStatus updatedStatus)
        {
            // The last argument is passed as null.
            SafeInvoker.Call(() => m_PollerOverviewTreeHandler.UpdateNodeStatus(updatedStatus.ObjectOID, updatedStatus.OnlineStatus, null), this);
        }

        private void AddOrUpdateNode(long oid, ITreeNodeInfo updatedObjectCached, PLTreeNodeInfoCollection treeNodeList)
        {
            SafeInvoker.Call(() => m_PollerOverviewTreeHandler.AddOrUpdateNode(oid, updatedObjectCached, treeNodeList), this);
        }

        /// <summary>
        /// Re-runs the selection handler with synthetic event args when the changed OID matches the
        /// selected node, which rebinds and redraws its detail control. For example, an update for
        /// OID 42 while node 42 is selected rebinds it; an update for OID 43 does nothing here.
        /// </summary>
        private void UpdateSelectedNode(long oid)
        {
            SafeInvoker.Call(delegate
            {
                var selectedNode = tv_Overview.SelectedNode;
                if (selectedNode?.Tag is long selectedOid && selectedOid == oid)
                {
                    var e = new TreeViewEventArgs(selectedNode);
                    OnNodeSelected(null, e);
                }
            }, tv_Overview);
        }

        /// <summary>
        /// Keeps node captions in line with the poller's object names, for control units and
        /// localities only.
        /// </summary>
        private void UpdateSearchName(long oid)
        {
            var type = UniLockOID.GetTypeFromOID(oid);

            if (type == UniLockObjectType.ControlUnit ||
                type == UniLockObjectType.Locality)
            {
                var node = m_TreeSearch.GetNode(oid);
                if (node != null)
                {
                    var objectDescription = UTPollerClient.State.GetObjectName(oid);
                    // An empty name, or a name equal to the current text, leaves the node alone;
                    // this avoids an unneeded resort on every update.
                    if (!string.IsNullOrEmpty(objectDescription) && !node.Text.Equals(objectDescription))
                    {
                        // The rename and resort run on the UI thread because the text change can
                        // move the node in the sorted tree.
                        SafeInvoker.Call(delegate(TreeNode updateNode)
                        {
                            updateNode.Text = objectDescription;
                            m_PollerOverviewTreeHandler.SortTreeOverview();
                        }, this, node);
                    }
                }
            }
        }

        /// <summary>
        /// Shared Click handler for the four filter checkboxes; it rebuilds the whole tree from the
        /// updated filter list.
        /// </summary>
        private void OnChangeTreeFilter(object sender, EventArgs e)
        {
            if (sender is CheckBox senderCheckbox)
            {
                var status = (ULNodeStatus) senderCheckbox.Tag;
                // Removing before the conditional add keeps each status in the list at most once.
                // For example, unchecking On-line turns [Waiting, OnLine, OffLine, Unknown] into
                // [Waiting, OffLine, Unknown], and checking it again appends OnLine at the end.
                m_FilterList.Remove(status);
                if (senderCheckbox.Checked)
                    m_FilterList.Add(status);

                m_PollerOverviewTreeHandler.FilterList = m_FilterList;
                m_PollerOverviewTreeHandler.CreateTree();
            }
        }

        /// <summary>
        /// Resolves which prebuilt detail control serves the object, and returns null for
        /// DetailWindowType.None.
        /// </summary>
        private Control GetDetailWindow(long oid, PLPollerObject pollerObjectData)
        {
            var detailWindowType = GetDetailWindowType(oid, pollerObjectData);

            Control detailWindow = null;

            if (detailWindowType == PollerClientCommunication.DetailWindowType.None)
                return null;

            switch (detailWindowType)
            {
                case PollerClientCommunication.DetailWindowType.ControlUnit:
                    detailWindow = m_UcControlPoint;
                    break;
                case PollerClientCommunication.DetailWindowType.Com:
                    detailWindow = uc_COMLocality;
                    break;
                case PollerClientCommunication.DetailWindowType.Usb:
                    detailWindow = uc_USBLocality;
                    break;
                case PollerClientCommunication.DetailWindowType.IP:
                    detailWindow = uc_IPLocality;
                    break;
                case PollerClientCommunication.DetailWindowType.TimedIPConnection:
                    detailWindow = uc_TimedIPLocalityConnection;
                    break;
                case PollerClientCommunication.DetailWindowType.TimedIP:
                    detailWindow = uc_TimedIPLocality;
                    break;
                case PollerClientCommunication.DetailWindowType.Hayes:
                    detailWindow = uc_LocalityConnectionHayesModem;
                    break;
                case PollerClientCommunication.DetailWindowType.CV17:
                    detailWindow = uc_LocalityConnectionCV17;
                    break;
                case PollerClientCommunication.DetailWindowType.TimedModem:
                    detailWindow = uc_TimedModemLocality;
                    break;
                default:
                    SyvotoTrace.Tracer.TraceWarning("PollerOverview::GetDetailWindow - illigal detailWindowType value {0}", detailWindowType);
                    break;
            }
            
            // With no loaded data, the chosen control is detached from any previous data source
            // and its fields are cleared, so it does not show values from the last bound object.
            if (pollerObjectData == null && detailWindow != null)
            {
                ((IDWPollerBinder) detailWindow).Datasource = null;
                ((IDWPollerBinder) detailWindow).ClearControls();
            }

            return detailWindow;
        }

        /// <summary>
        /// Loaded poller object data decides the type directly. Without data, the OID type is used
        /// instead: a Locality falls back to Com, a ControlUnit to ControlUnit, a
        /// LocalityConnectionIPTimed to TimedIPConnection, and anything else to None.
        /// </summary>
        private PollerClientCommunication.DetailWindowType GetDetailWindowType(long oid, PLPollerObject pollerObjectData)
        {
            if (pollerObjectData != null)
                return pollerObjectData.ObjectType;

            var pollerObjectType = UniLockOID.GetTypeFromOID(oid);
            switch (pollerObjectType)
            {
                case UniLockObjectType.Locality:
                    return PollerClientCommunication.DetailWindowType.Com;
                case UniLockObjectType.ControlUnit:
                    return PollerClientCommunication.DetailWindowType.ControlUnit;
            }

            if (pollerObjectType == UniLockObjectType.LocalityConnectionIPTimed)
            {
                return PollerClientCommunication.DetailWindowType.TimedIPConnection;
            }

            return PollerClientCommunication.DetailWindowType.None;
        }

        /// <summary>
        /// Shows the detail control for an OID. An OID of 0 selects uc_NoView; otherwise the poller
        /// object is loaded and a control is chosen, bound when data was loaded, refreshed, and
        /// made visible before the old control is hidden.
        /// </summary>
        private void BindDetailWindow(long oid)
        {
            Control newDetailWindow;
            bool pollerObjectLoaded = false;
            if (oid == 0)
                newDetailWindow = uc_NoView;
            else
            {
                PLPollerObject pollerObjectData = null;
                // A false result or a null object both leave pollerObjectLoaded false, so the
                // control is refreshed without a data source.
                if (UTPollerClient.State.LoadPollerObjectData(oid, out pollerObjectData, true))
                {
                    pollerObjectLoaded = pollerObjectData != null;
                }

                bool performDetailWindowBinding;
                // GetActiveDetailWindow sets performDetailWindowBinding to true on every call.
                newDetailWindow = GetActiveDetailWindow(oid, pollerObjectData, out performDetailWindowBinding);

                if (newDetailWindow != null)
                {
                    // Prepare new window before showing it because internal updating can cause scrollbars to appear
                    if (performDetailWindowBinding)
                    {
                        var detailWindow = newDetailWindow as IDWPollerBinder;
                        if (detailWindow != null)
                        {
                            if (pollerObjectLoaded)
                            {
                                BindDetailWindowToPollerObjectData(detailWindow, ref pollerObjectData, oid);
                            }

                            // ClearControls then UpdateAllControls runs even when no data was
                            // bound, so the control is reset either way.
                            detailWindow.ClearControls();
                            detailWindow.UpdateAllControls();
                        }
                    }

                    // show new window
                    newDetailWindow.Visible = true;
                    newDetailWindow.BringToFront();
                }
            }
            
            // If no control was found (type None), the previous control stays visible and remains
            // the active one. Reselecting an object that uses the same control hides nothing.
            if (newDetailWindow != null && !ReferenceEquals(newDetailWindow, m_ActiveDetailWindow))
            {
                // hide old window
                if (m_ActiveDetailWindow != null)
                {
                    m_ActiveDetailWindow.Visible = false;
                }

                // Set new as active
                m_ActiveDetailWindow = newDetailWindow;
            }
        }

        /// <summary>
        /// Detaches every detail control from its data source on close; five of them also get
        /// UnsubscribeEvents called.
        /// </summary>
        private void UnBindAllDetailWindows()
        {
            UnbindDetailWindowFromPollerObjectData(m_UcControlPoint);
            UnbindDetailWindowFromPollerObjectData(uc_COMLocality);
            UnbindDetailWindowFromPollerObjectData(uc_USBLocality);
            UnbindDetailWindowFromPollerObjectData(uc_IPLocality);
            UnbindDetailWindowFromPollerObjectData(uc_TimedIPLocalityConnection);
            UnbindDetailWindowFromPollerObjectData(uc_TimedIPLocality);
            UnbindDetailWindowFromPollerObjectData(uc_LocalityConnectionHayesModem);
            UnbindDetailWindowFromPollerObjectData(uc_LocalityConnectionCV17);
            UnbindDetailWindowFromPollerObjectData(uc_TimedModemLocality);
            uc_IPLocality.UnsubscribeEvents();
            uc_TimedIPLocality.UnsubscribeEvents();
            uc_LocalityConnectionHayesModem.UnsubscribeEvents();
            uc_LocalityConnectionCV17.UnsubscribeEvents();
            uc_TimedModemLocality.UnsubscribeEvents();
        }

        /// <summary>
        /// Unbinding first keeps a reused control from staying subscribed to the Updated event of
        /// the object it showed before. With null data the control is left unbound.
        /// </summary>
        private void BindDetailWindowToPollerObjectData(IDWPollerBinder detailWindow, ref PLPollerObject newPollerObjectData, long oid)
        {
            if (detailWindow != null)
            {
                UnbindDetailWindowFromPollerObjectData(detailWindow);

                if (newPollerObjectData != null)
                {
                    detailWindow.ActiveOID = oid;
                    detailWindow.Datasource = newPollerObjectData;
                    // The control's OnDataSourceUpdated now fires on each change of this object
                    // until UnbindDetailWindowFromPollerObjectData removes it.
                    newPollerObjectData.Updated += (detailWindow.OnDataSourceUpdated);
                }
            }
        }

        /// <summary>
        /// Does nothing for a null control or a control with no data source; otherwise it resets
        /// ActiveOID to 0, drops the Updated subscription and clears the data source. Any exception
        /// is traced as a warning and swallowed.
        /// </summary>
        private void UnbindDetailWindowFromPollerObjectData(IDWPollerBinder detailWindow)
        {
            try
            {
                if (detailWindow != null && detailWindow.Datasource != null)
                {
                    detailWindow.ActiveOID = 0;
                    detailWindow.Datasource.Updated -= (detailWindow.OnDataSourceUpdated);
                    detailWindow.Datasource = null;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceWarning(e.Message);
            }
        }

        private Control GetActiveDetailWindow(long oid, PLPollerObject pollerObjectData, out bool performBinding)
        {
            var newDetailWindow = GetDetailWindow(oid, pollerObjectData);
            performBinding = true;
            return newDetailWindow;
        }

        /// <summary>
        /// Handles AfterSelect, and is also called directly from UpdateSelectedNode with a null
        /// sender. Nodes that are not actually selected are ignored.
        /// </summary>
        private void OnNodeSelected(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.IsSelected)
            {
                m_SelectedOid = (long)e.Node.Tag;
                BindDetailWindow(m_SelectedOid);
                // Tells the service which object this overview now shows, for event object
                // notifications.
                ULServiceClient.UniqueInstance.Data.SetEventObjectNotification(UniLockObjectType.PollerOverview, m_SelectedOid);
                UpdateJumpButton();
            }
        }

        /// <summary>
        /// Resets the notification object to 0 and ignores any error, since the service client or
        /// its data may already be gone during shutdown.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                ULServiceClient.UniqueInstance?.Data?.SetEventObjectNotification(UniLockObjectType.PollerOverview, 0);
            }
            catch
            {
                // ignored
            }

            UnBindAllDetailWindows();
            Application.DoEvents(); // Event handlers must complete before continuing
        }

        /// <summary>
        /// Saves and restores the main splitter state through the operator's settings.
        /// </summary>
        public void GetOperatorSettings(OperatorSettings operatorSettings)
        {
            operatorSettings.SaveSplitContainerState(sc_PollerOverview);
        }

        public void SetOperatorSettings(OperatorSettings operatorSettings)
        {
            operatorSettings.LoadSplitContainerState(sc_PollerOverview);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Window settings are loaded before the base OnLoad runs; FormLoaded is raised last.
            LoadWindowSettings(UniLockObjectType.PollerOverview);
            base.OnLoad(e);
            FormLoaded?.Invoke(this);
        }

        /// <summary>
        /// Runs in OnShown before HookEvents, so AfterSelect has no handler yet. That is why this
        /// method updates m_SelectedOid, the notification and the jump button itself, and why
        /// OnShown binds the detail window separately. An empty tree leaves all of these unchanged.
        /// </summary>
        private void SelectFirstNode()
        {
            if (tv_Overview.Nodes.Count > 0)
            {
                tv_Overview.SelectedNode = tv_Overview.Nodes[0];
                tv_Overview.Select();

                m_SelectedOid = (long) tv_Overview.Nodes[0].Tag;
                ULServiceClient.UniqueInstance.Data.SetEventObjectNotification(UniLockObjectType.PollerOverview, m_SelectedOid);
                UpdateJumpButton();
            }
        }

        /// <summary>
        /// Events are hooked only once the tree is built and the first node selected, so handlers
        /// never see a half-built tree. UnhookEvents removes the same handlers in reverse order.
        /// </summary>
        private void HookEvents()
        {
            tv_Overview.AfterSelect += OnNodeSelected;
            
            HookPollerEvents();
            HookDetailWindowsEvents();
        }

        private void UnhookEvents()
        {
            UnhookDetailWindowsEvents();
            UnhookPollerEvents();
            tv_Overview.AfterSelect -= OnNodeSelected;
        }

        /// <summary>
        /// All four statuses start in the list to match the designer, where every filter checkbox
        /// starts checked.
        /// </summary>
        private void SetupFilterList()
        {
            m_FilterList = new List<ULNodeStatus>
            {
                ULNodeStatus.Waiting,
                ULNodeStatus.OnLine,
                ULNodeStatus.OffLine,
                ULNodeStatus.Unknown
            };

            // The handler is given the same list object, so later edits in OnChangeTreeFilter
            // reach it even before FilterList is reassigned there.
            m_PollerOverviewTreeHandler.FilterList = m_FilterList;
        }

        private void HookDetailWindowsEvents()
        {
            HookAllControlUnitEvents();
            HookAllLocalityEvents();
            HookAllLocalityConnetionEvents();
        }

        private void UnhookDetailWindowsEvents()
        {
            UnhookAllControlUnitEvents();
            UnhookAllLocalityEvents();
            UnhookAllLocalityConnetionEvents();
        }

        /// <summary>
        /// Both modem connection controls get ping time resets as well; the timed IP connection
        /// control only gets polling state and update-all-localities events.
        /// </summary>
        private void HookAllLocalityConnetionEvents()
        {
            HookLocalityConnetionEvents(uc_LocalityConnectionHayesModem);
            HookLocalityConnetionEvents(uc_LocalityConnectionCV17);
            HookNotPhysicalLocalityConnectionEvents(uc_TimedIPLocalityConnection);
        }

        private void UnhookAllLocalityConnetionEvents()
        {
            UnhookLocalityConnetionEvents(uc_LocalityConnectionHayesModem);
            UnhookLocalityConnetionEvents(uc_LocalityConnectionCV17);
            UnhookNotPhysicalLocalityConnectionEvents(uc_TimedIPLocalityConnection);
        }

        private void HookLocalityConnetionEvents(DWLocalityConnectionModem detailWindow)
        {
            HookNotPhysicalLocalityConnectionEvents(detailWindow);
            detailWindow.ResetPingTimes += OnResetPingTimes;
        }

        private void UnhookLocalityConnetionEvents(DWLocalityConnectionModem detailWindow)
        {
            UnhookNotPhysicalLocalityConnectionEvents(detailWindow);
            detailWindow.ResetPingTimes -= OnResetPingTimes;
        }

        /// <summary>
        /// Wires the two events every locality connection control raises, both handled here by
        /// forwarding messages to the poller.
        /// </summary>
        private void HookNotPhysicalLocalityConnectionEvents(DWLocalityConnectionBase detailWindow)
        {
            detailWindow.ChangePollingState += OnChangePollingState;
            
            detailWindow.UpdateAllLocalities += OnUpdateAllLocalities;
        }

        private void UnhookNotPhysicalLocalityConnectionEvents(DWLocalityConnectionBase detailWindow)
        {
            detailWindow.ChangePollingState -= OnChangePollingState;
            
            detailWindow.UpdateAllLocalities -= OnUpdateAllLocalities;
        }

        private void HookAllLocalityEvents()
        {
            HookLocalityEvents(uc_COMLocality);
            HookLocalityEvents(uc_USBLocality);
            HookLocalityEvents(uc_IPLocality);
            HookLocalityEvents(uc_TimedIPLocality);
            HookLocalityEvents(uc_TimedModemLocality);
        }

        private void UnhookAllLocalityEvents()
        {
            UnhookLocalityEvents(uc_COMLocality);
            UnhookLocalityEvents(uc_USBLocality);
            UnhookLocalityEvents(uc_IPLocality);
            UnhookLocalityEvents(uc_TimedIPLocality);
            UnhookLocalityEvents(uc_TimedModemLocality);
        }

        /// <summary>
        /// Every locality control gets ChangePollingState, while the other events depend on its
        /// runtime base class. A control can match more than one of the type checks, and
        /// UnhookLocalityEvents repeats the same checks to remove exactly what was added.
        /// </summary>
        private void HookLocalityEvents(DWLocalityBase detailWindow)
        {
            detailWindow.ChangePollingState += OnChangePollingState;

            var localityAsLocal = detailWindow as DWLocalityBaseLocal;
            if (localityAsLocal != null)
            {
                localityAsLocal.ResetPingTimes += OnResetPingTimes;
            }

            var localityAsCombined = detailWindow as DWLocalityBaseCombined;
            if (localityAsCombined != null)
            {
                localityAsCombined.ResetCallStatistics += OnResetCallStatistics;
            }

            var localityAsTimed = detailWindow as DWLocalityBaseTimed;
            if (localityAsTimed != null)
            {
                localityAsTimed.UpdateTimedLocality += OnUpdateTimedLocality;
            }
        }

        private void UnhookLocalityEvents(DWLocalityBase detailWindow)
        {
            detailWindow.ChangePollingState -= OnChangePollingState;

            if (detailWindow is DWLocalityBaseLocal)
            {
                ((DWLocalityBaseLocal)detailWindow).ResetPingTimes -= OnResetPingTimes;
            }

            if (detailWindow is DWLocalityBaseCombined)
            {
                ((DWLocalityBaseCombined)detailWindow).ResetCallStatistics -= OnResetCallStatistics;
            }

            if (detailWindow is DWLocalityBaseTimed)
            {
                ((DWLocalityBaseTimed)detailWindow).UpdateTimedLocality -= OnUpdateTimedLocality;
            }
        }

        /// <summary>
        /// Read from OperatorSession on each use, so every poller message carries the current
        /// session.
        /// </summary>
        private dbSessionInfo SessionInfo => OperatorSession.SessionInfo;

        /// <summary>
        /// Asks the poller to refresh a timed locality connection; the last message argument is 0
        /// because this message carries no extra value.
        /// </summary>
        private void OnUpdateTimedLocality(long localityOid)
        {
            ULServiceClient.UniqueInstance.Data.MessageToPoller(SessionInfo, ClientToServerMessageType.UpdateLocalityTimedConnection, localityOid, 0);
        }

        private void OnResetCallStatistics(long oid)
        {
            ULServiceClient.UniqueInstance.Data.ResetCallStatistics(oid);
        }

        /// <summary>
        /// The control point detail control raises four commands, each forwarded to the service by
        /// its own handler below.
        /// </summary>
        private void HookAllControlUnitEvents()
        {
            m_UcControlPoint.ChangePollingState += OnChangePollingState;
            m_UcControlPoint.UpdateControlpoint += OnUpdateControlPoint;
            m_UcControlPoint.UnlockDoor += OnUnlockDoor;
            m_UcControlPoint.TriggerPort += OnTriggerPort;
        }

        private void UnhookAllControlUnitEvents()
        {
            m_UcControlPoint.ChangePollingState -= OnChangePollingState;
            m_UcControlPoint.UpdateControlpoint -= OnUpdateControlPoint;
            m_UcControlPoint.UnlockDoor -= OnUnlockDoor;
            m_UcControlPoint.TriggerPort -= OnTriggerPort;
        }

        /// <summary>
        /// The port number goes in the value argument. activate true sends TriggerPortOut and false
        /// sends TriggerPortIn; for example, (oid, 3, true) sends TriggerPortOut for port 3.
        /// </summary>
        private void OnTriggerPort(long controlpointOid, ushort portNumber, bool activate)
        {
            if (activate)
            {
                ULServiceClient.UniqueInstance.Data.MessageToPoller(SessionInfo, ClientToServerMessageType.TriggerPortOut, controlpointOid, portNumber);
            }
            else
            {
                ULServiceClient.UniqueInstance.Data.MessageToPoller(SessionInfo, ClientToServerMessageType.TriggerPortIn, controlpointOid, portNumber);
            }
        }

        private void OnUnlockDoor(long controlpointOid)
        {
            ULServiceClient.UniqueInstance.Data.MessageToPoller(SessionInfo, ClientToServerMessageType.UnlockDoor, controlpointOid, 0);
        }

        private void OnUpdateControlPoint(long oid)
        {
            ULServiceClient.UniqueInstance.Data.MessageToPoller(SessionInfo, ClientToServerMessageType.UpdateControlUnit, oid, 0);
        }
        
        private void OnResetPingTimes(long localityOid)
        {
            ULServiceClient.UniqueInstance.Data.ResetPingTimes(localityOid);
        }

        /// <summary>
        /// The polling flag is encoded as a PollerStateChangeType cast to int: true becomes
        /// StartPolling and false becomes StopPolling.
        /// </summary>
        private void OnChangePollingState(long oid, bool polling)
        {
            var pollerStateChangeType = polling ? 
                PollerStateChangeType.StartPolling : 
                PollerStateChangeType.StopPolling;
            ULServiceClient.UniqueInstance.Data.MessageToPoller(SessionInfo, ClientToServerMessageType.PollerChangePolling, oid, (int)pollerStateChangeType);
        }

        /// <summary>
        /// Sends one update per locality whose ConnectionOID matches, then one for the connection
        /// itself. For example, a connection with two localities produces three
        /// UpdateLocalityTimedConnection messages, with the connection's message last.
        /// </summary>
        private void OnUpdateAllLocalities(long oid)
        {
            UTPollerClient.State.LoadTreeNodeInfoList(out var treeNodeList);

            // Get list of all physical localities with this locality connection oid
            var result = treeNodeList.Localities
                .Where(lc => lc.Value.ConnectionOID == oid)
                .Select(lc => lc.Value).ToList();
            
            SendUpdateLocalitiesToPoller(result);

            SendUpdateLocalityConnectionToPoller(oid);
        }

        private void SendUpdateLocalityConnectionToPoller(long oid)
        {
            ULServiceClient.UniqueInstance.Data.MessageToPoller(SessionInfo, ClientToServerMessageType.UpdateLocalityTimedConnection, oid, 0);
        }

        private void SendUpdateLocalitiesToPoller(List<ITreeNodeInfoLocality> localities)
        {
            foreach (var locality in localities)
            {
                ULServiceClient.UniqueInstance.Data.MessageToPoller(SessionInfo, ClientToServerMessageType.UpdateLocalityTimedConnection, locality.OID, 0);
            }
        }

        /// <summary>
        /// Fixed order: the filter list must exist before CreateTree; the first node is selected
        /// before events are hooked; and the detail pane is bound last, for the first root node or
        /// not at all when the tree is empty.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            SetupFilterList();
            m_PollerOverviewTreeHandler.CreateTree();

            SelectFirstNode();

            HookEvents();

            if (tv_Overview.Nodes.Count > 0)
            {
                long oid = 0;
                if (tv_Overview.Nodes.Count > 0)
                {
                    oid = (long)tv_Overview.Nodes[0].Tag;
                }

                BindDetailWindow(oid);
            }
        }

        /// <summary>
        /// Unhooks every event before the base closing logic runs; any exception, including one
        /// from base.OnClosing, is swallowed so closing goes on.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                UnhookEvents();
                base.OnClosing(e);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The poller state raises the object events and the poller controller raises Updated;
        /// UnhookPollerEvents must mirror this list exactly.
        /// </summary>
        private void HookPollerEvents()
        {
            UTPollerClient.State.PollerStatusChanged += OnPollerStatusChange;
            UTPollerClient.State.ObjectUpdated += OnObjectUpdated;
            UTPollerClient.State.ObjectDeleted += OnObjectDeleted;

            ULServiceClient.UniqueInstance.PollerController.Updated += OnPollerUpdated;
        }

        private void UnhookPollerEvents()
        {
            UTPollerClient.State.PollerStatusChanged -= OnPollerStatusChange;
            UTPollerClient.State.ObjectUpdated -= OnObjectUpdated;
            UTPollerClient.State.ObjectDeleted -= OnObjectDeleted;

            ULServiceClient.UniqueInstance.PollerController.Updated -= OnPollerUpdated;
        }
        
        /// <summary>
        /// Tracks the hardware polling status. Error marks the service as stopped, and the next Ok
        /// rebuilds the tree on the UI thread. Repeated Ok values do not rebuild, and other
        /// statuses leave the flag as it is.
        /// </summary>
        private void OnPollerUpdated()
        {
            switch (ULServiceClient.UniqueInstance.SystemStatus.Info.HWPollingStatus)
            {
                // if HWPolling is active
                case SystemInfoItemStatus.Ok:
                    if (!m_PollerServiceRunning)
                        SafeInvoker.Call(m_PollerOverviewTreeHandler.CreateTree, this);
                    m_PollerServiceRunning = true;
                    break;
                case SystemInfoItemStatus.Error:
                    m_PollerServiceRunning = false;
                    break;
            }
        }

        /// <summary>
        /// Without the operator module, or in an admin session, the result is FullRW. Otherwise the
        /// stored permission for this window applies, and any exception during the lookup is traced
        /// and turned into Deny.
        /// </summary>
        private AccessRight GetOperatorRights()
        {
            try
            {
                if (OperatorModule.IsEnabled && !OperatorSession.IsAdminSession)
                {
                    return OperatorSession.CurrentSession.Permissions.GetForObject(UniLockObjectType.Application, UniLockObjectType.ConnectOverview);
                }
            }
            catch (Exception exception)
            {
                var type = GetType().BaseType;
                if (type != null) SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", type.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, exception.ToString());
                return AccessRight.Deny;
            }

            return AccessRight.FullRW;
        }

        /// <summary>
        /// Uses the OID last stored in m_SelectedOid, which node selection and SelectFirstNode keep
        /// current.
        /// </summary>
        private void btnLocalityCheckPointJump_Click(object sender, EventArgs e)
        {
            var type = UniLockOID.GetTypeFromOID(m_SelectedOid);

            JumpToSelectedObject(type, m_SelectedOid);
        }

        /// <summary>
        /// Only control units and localities enable the button, each with its own type image; any
        /// other type, including OID 0, shows the locality image with the button disabled.
        /// </summary>
        private void UpdateJumpButton()
        {
            btnLocalityCheckPointJump.Enabled = false;

            var type = UniLockOID.GetTypeFromOID(m_SelectedOid);

            if (type == UniLockObjectType.ControlUnit)
            {
                btnLocalityCheckPointJump.Image = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.ControlUnit)];
                btnLocalityCheckPointJump.Enabled = true;
            }
            else if (type == UniLockObjectType.Locality)
            {
                btnLocalityCheckPointJump.Image = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.Locality)];
                btnLocalityCheckPointJump.Enabled = true;
            }
            else
            {
                btnLocalityCheckPointJump.Image = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.Locality)];
                btnLocalityCheckPointJump.Enabled = false;
            }
        }
    }
}
