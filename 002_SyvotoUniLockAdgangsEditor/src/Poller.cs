/*
 * Shows the poller status of the installation: online/offline/unknown/not-polled counts for
 * control points and for localities, the polling status of one chosen locality, the server time,
 * the screen-alarm count and a filterable activity log. The constructor fills the filter
 * checkboxes and resets the shared log filter. OnLoad runs Bind through a UIInvoker, which
 * subscribes to UTPollerClient.State events and attaches the log grid to the shared ActivityLogs
 * list. OnClosing undoes this through UnBind. The locality combo box drives m_NotifyFilter and the
 * service notification, so only the chosen locality's timing and polling events reach the status
 * labels. Operator settings store the chosen locality and checkbox states; a stored locality is
 * held until the combo box is first filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.PollerCommunication.ClientCommunication;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.UniLock.Common.UnilockControls.Poller;
using Syvoto.UniLock.Common.UnilockControls.ActivityLog;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Threading;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using ActLog = Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using UnilockCommonResources = Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Windows 10 issue: We may not retrieve localized column headers before the form has also been fully loaded.
    /// When asked to display data, the ActivityLog control tries to resolve column names by calling into the CommonResources assembly.
    /// In Windows 10 the GetString method for some reason gets executed before the form has loaded.
    /// This condition causes the .net cache to get corrupted, which causes an error when
    /// a test of whether the CommonResources assembly are allowed to retrieve data.
    /// We work around this issue by retrieving localized strings before the form has fully loaded.
    /// </summary>
    public partial class Poller : OperatorRightsBase, IOperatorRights
        , ILayoutForm
        , IObjectListController
    {
        /// <summary>
        /// Set in OnFilterIndexChanged from the combo box's locality OID. OnPollerTimingsChanged
        /// and OnPollingEvent drop every event for which PassThrough returns false.
        /// </summary>
        private readonly PollerClientNotifyFilter m_NotifyFilter;
        /// <summary>
        /// One-second WinForms timer that refreshes the server time label. It is started at the end
        /// of OnLoad, then stopped and disposed in OnClosing.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_PollerUpdateTime;
        /// <summary>
        /// Runs Bind; its InvokeComplete handler resumes the form's layout.
        /// </summary>
        private UIInvoker m_Invoker;
        /// <summary>
        /// Set only by ForceClose, so that OnClosing skips saving the window layout.
        /// </summary>
        private bool m_ForcedToClose;
        /// <summary>
        /// Locality OID read from operator settings. InitSelectedLocalityIndex prefers it on the
        /// next combo fill, and BindLocalitiesToCombobox then clears it so later refills keep the
        /// user's current choice.
        /// </summary>
        private long? m_SelectedLocalityOidFromDb;

        public Poller() :
            base()
        {
            // Must run first, because every following line reads or writes designer-created
            // controls.
            InitializeComponent();
            ObjectType = UniLockObjectType.Application;
            SubObjectType = UniLockObjectType.Poller;
            var palette = new ActLog.ActivityLogColorPalette();
            this.lvActivityLogs.SetColorPalette(palette);
            // Keeps the plain group caption in Tag, because SetLogCount overwrites Text with the
            // caption plus the counts and reads Tag back as the prefix.
            groupBoxLogs.Tag = groupBoxLogs.Text;
            cbInfoLogs.Text = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.ACTIVITY_LOG_TYPE_INFO;
            cbInfoLogs.BackColor = palette.InfoBackColor;
            cbControlPointLogs.Text = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.ACTIVITY_LOG_TYPE_CONTROLPOINT;
            cbControlPointLogs.BackColor = palette.ControlPointBackColor;
            cbSystemLogs.Text = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.ACTIVITY_LOG_TYPE_SYSTEM;
            cbSystemLogs.BackColor = palette.SystemBackColor;
            cbOperatorLogs.Text = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.ACTIVITY_LOG_TYPE_OPERATOR;
            cbOperatorLogs.BackColor = palette.OperatorBackColor;
            cbAlarmLogs.Text = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.ACTIVITY_LOG_TYPE_ALARM;
            cbAlarmLogs.BackColor = palette.AlarmBackColor;
            m_NotifyFilter = new PollerClientNotifyFilter();
            m_PollerUpdateTime = new System.Windows.Forms.Timer() { Interval = 1000 };
            m_PollerUpdateTime.Tick += PollerUpdateTime;
            // Resets the shared log filter to a default PollerLogFiltering.
            // LogsFilter_CheckedChanged replaces it when a checkbox changes.
            UTPollerClient.State.ApplyLogsFilter(new PollerLogFiltering());
            // Shows the alarm count the shared state already holds, before the first
            // AlarmLogController.Updated event arrives.
            SetAlarmButtonText(UTPollerClient.State.AlarmCount);
        }

        public override event Action<IOperatorRights> FormLoaded;

        /// <summary>
        /// Fixed key 200 that WindowManager uses to load and save this form's layout; assignments
        /// are discarded.
        /// </summary>
        public override int WindowNumber { get { return 200; } set { /* ignored no FormFlags for this form */ } }

        public override void ForceClose()
        {
            // The flag must be set before CloseForm, which reaches OnClosing where it is read.
            m_ForcedToClose = true;
            CloseForm();
        }

        public long JumpOID { get; set; }

        public void GetOperatorSettings(OperatorSettings settings)
        {
            // Column widths go into the section named after the grid; SetOperatorSettings reads
            // them back from settings.Objects under the same lvActivityLogs.Name.
            GetColumnWidths(this.lvActivityLogs, settings);
            // Stores 0 when nothing is selected, since GetSelectedLocalityOID returns 0 in that
            // case.
            settings.SetLongValue("Form", "SelectedLocality", GetSelectedLocalityOID());
            settings.SaveCheckBoxState(cbInfoLogs);
            settings.SaveCheckBoxState(cbSystemLogs);
            settings.SaveCheckBoxState(cbControlPointLogs);
            settings.SaveCheckBoxState(cbOperatorLogs);
            settings.SaveCheckBoxState(cbAlarmLogs);
        }

        public void SetOperatorSettings(OperatorSettings settings)
        {
            long selectedOid;
            // The saved locality is not applied here. The combo box may not be filled yet, so the
            // OID waits for InitSelectedLocalityIndex.
            if (settings.TryGetLongValue("Form", "SelectedLocality", out selectedOid))
                m_SelectedLocalityOidFromDb = selectedOid;
            OperatorSettingsObject operatorSettingsControl1;
            if (settings.Objects.TryGetValue(lvActivityLogs.Name, out operatorSettingsControl1))
                this.lvActivityLogs.ColumnSetups = operatorSettingsControl1.LongElements;
            // Loading a state that differs from the current one raises CheckedChanged, which
            // re-applies the shared log filter through LogsFilter_CheckedChanged.
            settings.LoadCheckBoxState(cbInfoLogs);
            settings.LoadCheckBoxState(cbOperatorLogs);
            settings.LoadCheckBoxState(cbControlPointLogs);
            settings.LoadCheckBoxState(cbSystemLogs);
            settings.LoadCheckBoxState(cbAlarmLogs);
        }

        public UniLockObjectType ObjectType { get; set; }
        public UniLockObjectType SubObjectType { get; set; }

        public void SetOperatorRights(AccessRight accessRight)
        {
            // Collapses the top panel that holds the page-rights control; only ReadOnly reopens it
            // at 25 pixels. OnLoad also sets it to 0.
            splitContainer1.SplitterDistance = 0;
            if (accessRight == AccessRight.Hidden || accessRight == AccessRight.None)
            {
                // Hidden and None remove every control from the form, including splitContainer1,
                // so nothing of the poller view remains.
                Controls.Clear();
            }
            else if (accessRight == AccessRight.ReadOnly)
            {
                // In read-only mode the log filters, the server time label and the auto-scroll
                // button are disabled.
                cbInfoLogs.Enabled = cbControlPointLogs.Enabled = cbSystemLogs.Enabled = cbOperatorLogs.Enabled = cbAlarmLogs.Enabled = lbPollerTime.Enabled = b_SelectLastLog.Enabled = false;
                splitContainer1.SplitterDistance = 25;
            }

            lvActivityLogs.Focus();
            // Added in every case; it shows NoView for Hidden/None and VisibleAccessible
            // otherwise.
            var pageRights = new PageRightsInfo()
            {
                Visible = true,
                Left = 10,
                Top = 0,
                CurrentDisplayRight = accessRight == AccessRight.Hidden || accessRight == AccessRight.None ? PageRight.NoView : PageRight.VisibleAccessible
            };
            splitContainer1.Panel1.Controls.Add(pageRights);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // Resets the service's poller notification to OID 0, which undoes the locality set
                // in OnFilterIndexChanged. The null-conditionals and the empty catch let closing
                // continue when the client or its data is absent, or when the call fails.
                ULServiceClient.UniqueInstance?.Data?.SetEventObjectNotification(UniLockObjectType.PollerApplication, 0L);
            }
            catch { }
            // Detaches the handlers from the shared poller state before the timer stops, so no
            // further events reach this closing form.
            UnBind();
            m_PollerUpdateTime.Stop();
            m_PollerUpdateTime.Dispose();
            // Processes pending window messages before the layout is saved and the base close
            // runs.
            System.Windows.Forms.Application.DoEvents();
            if (!m_ForcedToClose)
                WindowManager.SaveWindowLayout(this.WindowNumber);
            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The layout is loaded before base.OnLoad raises the Load event.
            WindowManager.LoadWindowLayout(this.WindowNumber);
            base.OnLoad(e);
            m_Invoker = new UIInvoker
                        {
                            Method = Bind
                        };
            m_Invoker.InvokeComplete += () =>
                                        {
                                            // When Bind finishes, the form's layout is resumed
                                            // through SafeInvoker.
                                            SafeInvoker.Call(new Action(() => ResumeLayout()), this);
                                        };
            m_Invoker.Begin();
            // Hides the top panel again after load; SetOperatorRights may reopen it for read-only
            // access.
            splitContainer1.SplitterDistance = 0;
            NotifyFormLoaded();
            m_PollerUpdateTime.Start();
        }

        private void PollerTimeMouseHover(object sender, EventArgs e)
        {
            // Each hover creates a new ToolTip and attaches the localized time tooltip to the
            // server time label.
            ToolTip pollerTimeTip = new ToolTip();
            pollerTimeTip.SetToolTip(lbPollerTime, UnilockCommonResources.UnilockResources.INSTALLATION_PC_TIME_TOOLTIP);
        }

        private void OnFilterIndexChanged(object sender, EventArgs e)
        {
            long selectedLocalityOid = GetSelectedLocalityOID();
            // The filter is switched first, so timing and polling events for the previously chosen
            // locality are dropped from here on.
            m_NotifyFilter.ApplyFilter(selectedLocalityOid);
            // The labels are cleared because UpdatePollingEvent writes nothing when the locality
            // cannot be loaded, and skips the two timing labels when PollingTime is null. Old
            // values would otherwise remain.
            lbAction.Text = string.Empty;
            lbLastChecked.Text = string.Empty;
            lbLastCheckSecs.Text = string.Empty;
            lbLastPolled.Text = string.Empty;
            lbLastPollingSecs.Text = string.Empty;
            UpdatePollingEvent(selectedLocalityOid);
            // Tells the service which locality this client wants notifications for; 0 when nothing
            // is selected. Unlike OnClosing, failures are not caught here.
            ULServiceClient.UniqueInstance.Data.SetEventObjectNotification(UniLockObjectType.PollerApplication, selectedLocalityOid);
        }

        private void UIOnSelectLastLog(object sender, EventArgs e)
        {
            lvActivityLogs.Focus();
            lvActivityLogs.SelectLog(LogSelection.LastItem);
        }

        private void LogsFilter_CheckedChanged(object sender, EventArgs e)
        {
            // The constructor's argument order is System, ControlPoint, Operator, Info, Alarm,
            // which differs from the on-screen order; keep it when changing this call.
            UTPollerClient.State.ApplyLogsFilter(new PollerLogFiltering(cbSystemLogs.Checked, cbControlPointLogs.Checked, cbOperatorLogs.Checked, cbInfoLogs.Checked, cbAlarmLogs.Checked));
        }

        private void PollerUpdateTime(object sender, EventArgs e)
        {
            // The time comes from PollerTime and is formatted into the localized label text on
            // every timer tick.
            lbPollerTime.Text = string.Format(UnilockCommonResources.UnilockResources.INSTALLATION_PC_TIME, PollerTime.GetLocalTimeAsString());
        }

        private void Poller_Shown(object sender, EventArgs e)
        {
            lvActivityLogs.Focus();
            // The counts are loaded once the form is first shown; afterwards they are refreshed by
            // status, delete and update events.
            ReloadPollingStatistics();
        }

        private void Poller_Activated(object sender, EventArgs e)
        {
            lvActivityLogs.Focus();
        }

        private void UiOnShowAlarmOverview(object sender, EventArgs e)
        {
            WindowManager.ShowChildForm(ChildFormKind.ChildForm_PollerInstallationAlarms);
        }

        private void Bind()
        {
            //Poller service events.
            UTPollerClient.State.PollingEvent += OnPollingEvent;                //Polling events.
            // Every subscription added here must have a matching removal in UnBind, or the shared
            // state keeps calling into a closed form.
            UTPollerClient.State.PollingTimeUpdated += OnPollerTimingsChanged;  //Register new/updated polling timings. 
            UTPollerClient.State.PollerStatusChanged += OnPollerStatusChanged;  //Notifications  
            UTPollerClient.State.ObjectDeleted += OnObjectDeleted;
            UTPollerClient.State.ObjectUpdated += OnObjectUpdated;
            UTPollerClient.State.PollerServiceStateChanged += OnPollerServiceStateChanged;
            UTPollerClient.State.AlarmLogController.Updated += OnAlarmsUpdated;

            //User interface events.
            this.lvActivityLogs.UpdateSelectLastLog += OnUpdateSelectLastLog;
            // The grid displays the shared ActivityLogs list directly rather than a copy.
            this.lvActivityLogs.BindingSource = UTPollerClient.State.ActivityLogs;
            this.lvActivityLogs.BindingSource.ListChanged += OnActivityLogsChanged;
            // When the list supports advanced filtering, changes to the unfiltered list also
            // update the caption, so the hidden count stays current. For example, 120 shown of 150
            // gives the caption, then 120, then 30 followed by the filtered text.
            if (lvActivityLogs.BindingSource.DataSource is IAdvancedFiltering)
            {
                ((IAdvancedFiltering)lvActivityLogs.BindingSource.DataSource).UnfilteredListChanged += OnActivityLogsChanged;
                SetLogCount(lvActivityLogs.Parent, lvActivityLogs.BindingSource.Count, ((IAdvancedFiltering)lvActivityLogs.BindingSource.DataSource).CountUnfiltered);
            }
            else
            {
                SetLogCount(lvActivityLogs.Parent, lvActivityLogs.BindingSource.Count);
            }
            // Fills the locality combo box last, after the log grid is bound.
            BindLocalitiesToCombobox();
        }

        private void UnBind()
        {
            UTPollerClient.State.PollingEvent -= OnPollingEvent;
            UTPollerClient.State.PollingTimeUpdated -= OnPollerTimingsChanged;
            UTPollerClient.State.PollerStatusChanged -= OnPollerStatusChanged;
            UTPollerClient.State.ObjectDeleted -= OnObjectDeleted;
            UTPollerClient.State.ObjectUpdated -= OnObjectUpdated;
            UTPollerClient.State.PollerServiceStateChanged -= OnPollerServiceStateChanged;
            UTPollerClient.State.AlarmLogController.Updated -= OnAlarmsUpdated;

            // The guard lets UnBind run when binding never completed, because OnClosing always
            // calls it.
            if (lvActivityLogs != null && lvActivityLogs.BindingSource != null)
            {
                lvActivityLogs.BindingSource.ListChanged -= OnActivityLogsChanged;
                if (lvActivityLogs.BindingSource.DataSource is IAdvancedFiltering)
                {
                    ((IAdvancedFiltering)lvActivityLogs.BindingSource.DataSource).UnfilteredListChanged -= OnActivityLogsChanged;
                }
                // Clearing the binding source detaches the grid from the shared list.
                this.lvActivityLogs.BindingSource = null;
            }
            
        }

        private void OnUpdateSelectLastLog()
        {
            // The auto-scroll button's enabled state follows the grid's SelectLastLogEnabled.
            SafeInvoker.Call(new Action(() => this.b_SelectLastLog.Enabled = this.lvActivityLogs.SelectLastLogEnabled), this);
        }

        private void OnObjectDeleted(long oid)
        {
            // Only a deleted locality requires the combo box to be rebuilt, but every deletion
            // triggers a recount.
            if (UniLockOID.GetTypeFromOID(oid) == UniLockObjectType.Locality)
                BindLocalitiesToCombobox();
            ReloadPollingStatistics();
        }

        private void OnObjectUpdated(long oid, ITreeNodeInfo updatedObjectCached)
        {
            // Same rule as OnObjectDeleted: only locality changes rebuild the combo box, but every
            // change triggers a recount.
            if (UniLockOID.GetTypeFromOID(oid) == UniLockObjectType.Locality)
                BindLocalitiesToCombobox();
            ReloadPollingStatistics();
        }

        private void OnPollerTimingsChanged(PLTimingUpdate obj)
        {
            try
            {
                // Timings for any locality other than the selected one are ignored.
                if (!this.m_NotifyFilter.PassThrough(obj))
                    return;
                SafeInvoker.Call<PLTimingUpdate>(new Action<PLTimingUpdate>((timing) =>
                {
                    lbLastCheckSecs.Text = timing.CheckTime;
                    lbLastPollingSecs.Text = timing.PollingTime;
                }), this, obj);
            }
            catch (Exception exception)
            {
                // Exceptions are traced and not rethrown, so one bad update does not break the
                // event source.
                SyvotoTrace.Tracer.TraceError("Poller::OnPollerTimingsChanged  Exception  {0}", exception.ToString());
            }
        }

        private void ReloadPollingStatistics()
        {
            DoPollerStatusChanged();
        }

        private void OnPollerStatusChanged(ObjectOnlineStatus newOnlineStatus)
        {
            UniLockObjectType type = UniLockOID.GetTypeFromOID(newOnlineStatus.ObjectOID);
            // Only Installation and Locality status changes affect the counts; all other object
            // types are ignored.
            if (type == UniLockObjectType.Installation || type == UniLockObjectType.Locality)
                DoPollerStatusChanged();
        }

        private void DoPollerStatusChanged()
        {
            // When the tree node list cannot be obtained, the labels keep their previous values.
            if (UTPollerClient.State.GetTreeNodeInfoList(out PLTreeNodeInfoCollection treeNodeInfoList))
            {
                // The control-point counts come from the same tree list as the locality counts
                // below.
                var stats = PollerStats.GetStatistics(treeNodeInfoList);
                SafeInvoker.Call<PLPollingStatistics>(new Action<PLPollingStatistics>((pollerStats) =>
                {
                    lbCPTotal.Text = pollerStats.Total.ToString();
                    lbCPOnline.Text = pollerStats.Online.ToString();
                    // The offline count turns red when it is above 0, and stays black at 0 or
                    // below.
                    lbCPOffline.ForeColor = pollerStats.Offline <= 0 ? Color.Black : Color.Red;
                    lbCPOffline.Text = pollerStats.Offline.ToString();
                    lbCPUnknown.Text = pollerStats.Unknown.ToString();
                    lbCPNotPolled.Text = pollerStats.NotPolled.ToString();
                }), this, stats);
                // The stats variable is reused for the second set, which fills the locality group
                // box.
                stats = PollerStats.GetLocalityStatistics(treeNodeInfoList);
                SafeInvoker.Call<PLPollingStatistics>(new Action<PLPollingStatistics>((pollerStats) =>
                {
                    lblLocTotal.Text = pollerStats.Total.ToString();
                    lblLocOnline.Text = pollerStats.Online.ToString();
                    lblLocOffline.ForeColor = pollerStats.Offline <= 0 ? Color.Black : Color.Red;
                    lblLocOffline.Text = pollerStats.Offline.ToString();
                    lblLocUnknown.Text = pollerStats.Unknown.ToString();
                    lblLocNotPolled.Text = pollerStats.NotPolled.ToString();
                }), this, stats);
            }
        }

        private void OnPollingEvent(PLPollingEvent pollingEvent)
        {
            try
            {
                // Polling events for other localities are dropped, so the status labels always
                // describe the selected locality.
                if (!this.m_NotifyFilter.PassThrough(pollingEvent))
                    return;
                // Unlike the timing handler, this updates the labels through PollerControlsUpdater
                // without SafeInvoker.
                PollerControlsUpdater.ShowPollerInfo(pollingEvent.PollingStatus, this.lbLastPolled, this.lbLastChecked, this.lbAction);
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Poller::OnPollingEvent  Exception  {0}", exception.ToString());
            }
        }

        private void OnPollerServiceStateChanged(string pollerState)
        {
        }

        private void OnActivityLogsChanged(object sender, ListChangedEventArgs e)
        {
            // Recomputes the caption on each list change. It uses the filtered/unfiltered form
            // when the source supports advanced filtering, and the plain count otherwise.
            if (lvActivityLogs.BindingSource.DataSource is IAdvancedFiltering)
                SetLogCount(lvActivityLogs.Parent, lvActivityLogs.BindingSource.Count, ((IAdvancedFiltering)lvActivityLogs.BindingSource.DataSource).CountUnfiltered);
            else
                SetLogCount(lvActivityLogs.Parent, lvActivityLogs.BindingSource.Count);
        }

        private void OnAlarmsUpdated(int count)
        {
            // The count comes from the alarm controller's Updated event.
            SetAlarmButtonText(count);
        }

        private void GetColumnWidths(ULLogViewerXceed gridControl, OperatorSettings operatorSettings)
        {
            // Each column setup is stored as a long under the grid's name and the setup's key.
            foreach (var column in gridControl.ColumnSetups)
                operatorSettings.SetLongValue(gridControl.Name, column.Key, column.Value);
        }

        private void BindLocalitiesToCombobox()
        {
            // The whole rebuild runs through SafeInvoker with this form.
            SafeInvoker.Call(new Action(() =>
            {
                // The combo box is rebuilt from a freshly loaded tree list; its localities are
                // mapped OID to name.
                UTPollerClient.State.LoadTreeNodeInfoList(out PLTreeNodeInfoCollection treeNodeCollection);
                bool existLocalities = treeNodeCollection.Localities.Count > 0;
                if (existLocalities)
                {
                    var dataSource = new dbOIDDictionary();
                    foreach (var locality in treeNodeCollection.Localities.Values)
                    {
                        var tmpLocality = (PLTreeNodeInfoLocality)locality;
                        dataSource.Elements.Add(tmpLocality.OID, tmpLocality.Name);
                    }
                    // The selection and label contents are captured before rebinding. Rebinding
                    // and setting SelectedIndex can raise SelectedIndexChanged, and
                    // OnFilterIndexChanged clears these labels.
                    var localitiesSelectedOid = GetSelectedLocalityOID();
                    var localityInfo = new LocationInfo();
                    localityInfo.FillFromLabels(lbLastChecked, lbLastPolled, lbAction, lbLastCheckSecs, lbLastPollingSecs);
                    this.cbxDisplayLocations.BeginUpdate();
                    this.cbxDisplayLocations.DataBindings.Clear();
                    ControlManager.DataBindCombo(cbxDisplayLocations, dataSource);
                    this.cbxDisplayLocations.SelectedIndex = InitSelectedLocalityIndex(localitiesSelectedOid);
                    // If the same locality is selected after rebinding, the captured label values
                    // are restored. For example, OID 5 moving from index 2 to index 3 still
                    // compares equal, so the labels come back unchanged.
                    if (localitiesSelectedOid == GetSelectedLocalityOID())
                    {
                        localityInfo.FillToLabels(lbLastChecked, lbLastPolled, lbAction, lbLastCheckSecs, lbLastPollingSecs);
                    }
                    // After the first fill with localities, the stored setting is no longer
                    // preferred.
                    m_SelectedLocalityOidFromDb = null;
                    this.cbxDisplayLocations.EndUpdate();
                }
                else
                {
                    cbxDisplayLocations.BeginUpdate();
                    cbxDisplayLocations.DataBindings.Clear();
                    // With no localities, the combo box shows the localized "none" text and is
                    // disabled below.
                    cbxDisplayLocations.Text = UnilockCommonResources.UnilockResources.DEFAULT_TEXT_NONE;
                    cbxDisplayLocations.EndUpdate();
                }
                cbxDisplayLocations.Enabled = existLocalities;
                cbxDisplayLocations.Refresh();
            }), this);
        }

        private void UpdatePollingEvent(long oid)
        {
            // Writes only when the locality can be loaded; OnFilterIndexChanged clears the labels
            // beforehand.
            PLLocality locality = UTPollerClient.State.LoadLocalityData(oid, false);
            if (locality != null)
            {
                PollerControlsUpdater.UpdateLabelWithOnlineColorChange(this.lbLastPolled, locality.PollingStatus.LastPolled, locality.PollingStatus.LastPolledIsOffLine);
                PollerControlsUpdater.UpdateLabel(this.lbLastChecked, locality.PollingStatus.LastChecked);
                PollerControlsUpdater.UpdateLabel(this.lbAction, locality.PollingStatus.PollingAction);
                // The timing labels are written only when timing data exists for the locality.
                if (locality.PollingTime != null)
                {
                    PollerControlsUpdater.UpdateLabel(this.lbLastCheckSecs, locality.PollingTime.CheckTime);
                    PollerControlsUpdater.UpdateLabel(this.lbLastPollingSecs, locality.PollingTime.PollingTime);
                }
            }
        }


        /// <summary>
        /// The index is chosen in this order: the OID from operator settings, then the current
        /// selection, then the first item, else -1. With OIDs [10,20,30], a stored 30 and a current
        /// 20, the result is 2. If the stored OID is 99, it is not found, so the result is 1.
        /// </summary>
        private int InitSelectedLocalityIndex(long selectedLocalityOid)
        {
            int dbValue = -1;
            int selectedValue = GetSelectedLocalityIndex(selectedLocalityOid);
            if (m_SelectedLocalityOidFromDb != null)
            {
                dbValue = GetSelectedLocalityIndex(m_SelectedLocalityOidFromDb.Value);
            }

            if (dbValue >= 0 && dbValue < cbxDisplayLocations.Items.Count)
            {
                return dbValue;
            }

            if (selectedValue >= 0 && selectedValue < cbxDisplayLocations.Items.Count)
            {
                return selectedValue;
            }

            if (cbxDisplayLocations.Items.Count > 0)
            {
                return 0;
            }
            return -1;
        }


        private long GetSelectedLocalityOID()
        {
            // Returns 0 for no selection or an index out of range; 0 then serves as "no locality"
            // for the filter and the service.
            if (!(cbxDisplayLocations.SelectedIndex < 0 || cbxDisplayLocations.SelectedIndex >= cbxDisplayLocations.Items.Count))
            {
                // Items are KeyValuePair<long, string> entries, with the OID as key and the name
                // as value.
                return ((KeyValuePair<long, string>)cbxDisplayLocations.Items[cbxDisplayLocations.SelectedIndex]).Key;
            }
            return 0;
        }

        private int GetSelectedLocalityIndex(long oid)
        {
            int index = -1;
            // A linear scan that returns the first item with a matching OID, or -1.
            for (int i = 0; i < cbxDisplayLocations.Items.Count; i++)
            {
                if (((KeyValuePair<long, string>)cbxDisplayLocations.Items[i]).Key == oid)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private void SetLogCount(Control parent, int count, int total = -1)
        {
            SafeInvoker.Call(new Action(() =>
            {
                // Without an unfiltered total (-1), or when nothing is filtered, only the caption
                // and the count are shown. Otherwise the hidden count (total minus count) and the
                // filtered text are appended.
                parent.Text = string.Format(total < 0 || total == count ? "{0}  {1}" : "{0}  {1}   ({2}  {3})", parent.Tag, count, total - count, UnilockCommonResources.UnilockResources.POLLER_LOGS_FILTERED);
            }), this);
        }

        private void SetAlarmButtonText(int count)
        {
            SafeInvoker.Call(new Action(() =>
            {
                try
                {
                    // A count of 0 or less leaves the number out of the button text. A format
                    // failure is traced instead of thrown.
                    this.b_Alarms.Text = string.Format(UnilockCommonResources.UnilockResources.ToolStripAlarmLabel, count > 0 ? count.ToString() : string.Empty);
                }
                catch (Exception exception)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));
                }
            }), this);
        }

        private void NotifyFormLoaded()
        {
            // The delegate is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave it null.
            var handler = FormLoaded;
            if (handler != null)
                handler(this);
        }
    }
}
