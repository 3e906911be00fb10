/*
 * A window that shows the alarm setup of every control point, either as stacked zone panels (group
 * DAS first, then local DAS) or as a flat list of boxed control points. When the window is shown,
 * it loads the control points on the UI thread, then builds AlarmDAS and AlarmControlPoint
 * controls on a background task. Populate stacks those controls vertically through the shared
 * m_CtrlPos cursor, and adding them to the form is marshalled back to the UI thread through
 * SafeInvoker. Object-change notifications and selector radio clicks clear the form and repopulate
 * it from the cached dictionaries. Closing the window unhooks the controls' event handlers, and
 * Dispose releases the cached controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AlarmManagement;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;

using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Derives from OperatorRightsBase and implements IOperatorRights, so it provides
    /// SetOperatorRights and the FormLoaded event that signals when loading has finished.
    /// </summary>
    public class ObjectAlarmManagement : OperatorRightsBase, IPositionedForm, IULForm, IOperatorRights
    {
        /// <summary>
        /// Layout values in pixels: DistanceBetweenControls is the vertical gap between stacked
        /// controls, and LeftMargin is their shared x position.
        /// </summary>
        private const int DistanceBetweenControls = 12;
        private const int LeftMargin = 16;
        /// <summary>
        /// Running y coordinate for the next stacked control. Each placement advances it, and
        /// ClearForm or PopulateLocalOrGroupDAS resets it.
        /// </summary>
        private int m_CtrlPos;
        /// <summary>
        /// The radio selector at the top of the form. ClearForm sets it to null so that the next
        /// Populate call creates a fresh one.
        /// </summary>
        private DASOrControlPoints m_ObjectTypeSelector;
        #region DAS group controls
        /// <summary>
        /// Local zones are keyed by control point OID, and group zones by DASGruppe_OID. These
        /// controls survive ClearForm and are disposed only on rebuild or in Dispose.
        /// </summary>
        private readonly Dictionary<long, AlarmDAS> m_LocalDAS = new Dictionary<long, AlarmDAS>();
        private readonly Dictionary<long, AlarmDAS> m_GroupDAS = new Dictionary<long, AlarmDAS>();
        /// <summary>
        /// Built by LoadAllKPunkts from the loaded list and queried per key when zone controls are
        /// created.
        /// </summary>
        private AlarmObjectsSorter m_Sorter;
        #endregion
        /// <summary>
        /// One AlarmControlPoint per control point OID. Each rebuild replaces the entries.
        /// </summary>
        private readonly Dictionary<long, AlarmControlPoint> m_AllControlpoints = new Dictionary<long, AlarmControlPoint>();
        /// <summary>
        /// Recreated empty on every LoadAllKPunkts call. It is the source for the group list, the
        /// local list and the control point list.
        /// </summary>
        private Dictionary<long, ControlPointAndAlarmSetup> m_AllControlpointsWithDAS;
        private IContainer components;


        /// <summary>
        /// Turns on CacheAllData before any loading happens. The background task in
        /// UpdateFormInThread sets it again.
        /// </summary>
        public ObjectAlarmManagement()
        {
            InitializeComponent();
            ObjectType = UniLockObjectType.AlarmView;
            SubObjectType = UniLockObjectType.AlarmSetup;
            UTPollerClient.State.CacheAllData = true;
            MeasureResources("Constructor");
        }
        /// <summary>
        /// Returning the current display location keeps the auto-scrolling form from jumping when a
        /// child control gets focus.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
        /// <summary>
        /// Starts loading the form, then subscribes to alarm event notifications with 1.
        /// ObjectAlarmManagementFormClosed later sends 0. Any exception is swallowed, so a failing
        /// service call does not stop the form from showing.
        /// </summary>
        private void ObjectAlarmManagementShown(object sender, EventArgs eventArgs)
        {
            try
            {
                UpdateFormInThread();
                ULServiceClient.UniqueInstance.Data.SetEventObjectNotification(UniLockObjectType.AlarmEvent, 1);
            }
            catch { }
        }
        private void UpdateFormInThread()
        {
            // Runs on the UI thread because, with too many control points, it shows a message box
            // and closes the form. A false result stops all further loading.
            if (!LoadAllKPunkts()) return;
            // The zone and control point controls are constructed on this worker thread. Only
            // adding them to Controls is marshalled to the UI thread.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    UTPollerClient.State.CacheAllData = true;
                    GenerateOrUpdateControlpointsAndDAS();
                    Populate(UniLockObjectType.DAS);
                    SafeInvoker.Call(new Action(() => { m_ObjectTypeSelector.Enabled = false; }), this);
                }
                catch (Exception e)
                {
                    SyvotoTrace.Tracer.TraceError("ObjectAlarmManagement::UpdateFormInThread  Exception  {0}", e);
                }
                finally
                {
                    // Runs whether or not loading failed: it re-enables the selector and raises
                    // FormLoaded, so listeners always learn that the load has ended.
                    SafeInvoker.Call(new Action(() => { m_ObjectTypeSelector.Enabled = true; }), this);
                    FormLoaded?.Invoke(this);
                }
            });
        }
        /// <summary>
        /// None or Unknown removes every control and leaves only a no-view banner. Readonly
        /// disables each control and moves it down 20 px to make room for the banner at Top 0. Any
        /// other right leaves the form as it is.
        /// </summary>
        public void SetOperatorRights(AccessRight accessRight)
        {
            if (accessRight == AccessRight.None || accessRight == AccessRight.Unknown)
            {
                SafeInvoker.Call(new Action(() =>
                {
                    Controls.Clear();
                    SetTextAndIcon(accessRight);
                }), this);
            }
            else if (accessRight == AccessRight.Readonly)
            {
                SafeInvoker.Call(new Action(() =>
                {
                    foreach (Control c in Controls)
                    {
                        c.Enabled = false;
                        c.Location = new Point(c.Location.X, c.Location.Y + 20);
                    }

                    SetTextAndIcon(accessRight);
                }), this);
            }
        }
        private void SetTextAndIcon(AccessRight right)
        {
            // The banner sits at (17, 0). Readonly maps to ChangesDisallowed, and None or Unknown
            // map to NoView.
            var pri = new PageRightsInfo
            {
                Visible = true,
                Left = 17,
                Top = 0,
                CurrentDisplayRight = right == AccessRight.Unknown || right == AccessRight.None ? PageRight.NoView : PageRight.ChangesDisallowed
            };
            Controls.Add(pri);
        }
        public override event Action<IOperatorRights> FormLoaded;
        /// <summary>
        /// Creates the selector only if none exists. Because ClearForm nulls the field, every
        /// repopulate after a clear gets a new selector. showControlPoint decides which radio
        /// button starts checked.
        /// </summary>
        private void PopulateObjectTypeSelector(bool showControlPoint = false)
        {
            if (m_ObjectTypeSelector != null) return;

            m_ObjectTypeSelector = new DASOrControlPoints(UniLockObjectType.DAS)
            {
                rbShowControlPoints = { Checked = showControlPoint },
                Location = new Point(LeftMargin, DistanceBetweenControls)
            };
            m_ObjectTypeSelector.rbClicked += CtrlRbClicked;
            SafeInvoker.Call(new Action(() => Controls.Add(m_ObjectTypeSelector)), this);
        }
        /// <summary>
        /// A null dictionary is ignored. Zones are placed in the dictionary's enumeration order.
        /// </summary>
        private void PopulateDASList(Dictionary<long, AlarmDAS> controlsToPopulate, bool doEventsOnUpdate)
        {
            if (controlsToPopulate == null) return;
            foreach (var control in controlsToPopulate)
            {
                PopulateDAS(control, doEventsOnUpdate);
            }
        }
        /// <summary>
        /// Places the zone at the cursor, then advances the cursor by the zone's height plus 12.
        /// Example: if the selector bottom is 40, the cursor starts at 52, and a 100 px zone moves
        /// it to 164. DoEvents lets the form repaint as each zone appears.
        /// </summary>
        private void PopulateDAS(KeyValuePair<long, AlarmDAS> controlToPopulate, bool doEventsOnUpdate)
        {
            SafeInvoker.Call(new Action(() =>
            {
                if (controlToPopulate.Value != null)
                {
                    controlToPopulate.Value.Location = new Point(LeftMargin, m_CtrlPos);
                    m_CtrlPos += controlToPopulate.Value.Height + DistanceBetweenControls;

                    Controls.Add(controlToPopulate.Value);
                    if (doEventsOnUpdate)
                        Application.DoEvents();
                }
            }), this);
        }
        private void PopulateLocalOrGroupDAS(bool doEventsOnUpdate = true)
        {
            try
            {
                // Single throws when there is no selector or more than one, and the catch then
                // starts from 0. Recomputing the start here lets a zone toggle reflow the whole
                // list.
                m_CtrlPos = Controls.OfType<DASOrControlPoints>().Single().Bottom + DistanceBetweenControls;
            }
            catch
            {
                m_CtrlPos = 0;
            }
            // Group zones go first, local zones after them, so a reflow always keeps this order.
            PopulateDASList(m_GroupDAS, doEventsOnUpdate);
            PopulateDASList(m_LocalDAS, doEventsOnUpdate);

            MeasureResources("PopulateLocalOrGroupDAS");
        }

        /// <summary>
        /// Each control point sits at (1, 10) inside a new GroupBox that is 2 px wider and 15 px
        /// taller than it. The box goes at the cursor, and the cursor moves to the box's bottom
        /// plus 12. The starting cursor comes from ClearForm.
        /// </summary>
        private void PopulateControlPoints(bool doEventsOnUpdate)
        {
            foreach (var controlpoint in m_AllControlpoints)
            {
                controlpoint.Value.Location = new Point(1, 10);
                var gb = new GroupBox();
                SafeInvoker.Call(new Action(() => gb.Controls.Add(controlpoint.Value)), this);
                gb.Location = new Point(LeftMargin, m_CtrlPos);
                gb.Size = new Size(controlpoint.Value.Width + 2, controlpoint.Value.Height + 15);
                SafeInvoker.Call(new Action(() => Controls.Add((gb))), this);
                m_CtrlPos = gb.Bottom + DistanceBetweenControls;
                if (doEventsOnUpdate)
                    Application.DoEvents();
            }
            MeasureResources("PopulateControlPoints");
        }

        public UniLockObjectType ObjectType { get; set; }
        public UniLockObjectType SubObjectType { get; set; }

        /// <summary>
        /// When a control point or DAS changes, the form reloads, rebuilds every control and
        /// repopulates the view that was selected, with drawing suspended and without DoEvents.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);
            if (objectType == UniLockObjectType.Controlpoint || objectType == UniLockObjectType.DAS)
            {
                if (!LoadAllKPunkts()) return;
                Win32Window.SuspendDrawing(this);
                GenerateOrUpdateControlpointsAndDAS();
                // Must be read before ClearForm, which sets the selector to null.
                var selectedType = m_ObjectTypeSelector.SelectedObjectType;
                ClearForm();
                Populate(selectedType, false);
                Win32Window.ResumeDrawing(this);
            }
        }

        /// <summary>
        /// Opens the poller overview as an MDI form and selects the given OID. DoEvents lets the
        /// new form finish showing before SetActiveOID runs. Operators without access get a warning
        /// instead.
        /// </summary>
        void JumpToControlpoint(long oid)
        {
            if (OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.PollerOverview))
            {
                PollerOverview overview = WindowManager.ShowObjectForm(UniLockObjectType.PollerOverview, ObjectViewKind.MDI, 0, false) as PollerOverview;
                if (overview != null)
                {
                    Application.DoEvents();
                    overview.SetActiveOID(oid);
                }
            }
            else
            {
                ShowMessageBox(AdgangsEditorResources.ObjectOperators_Warning4);
            }
        }
        /// <summary>
        /// Handles a zone's request to show or hide its control points. The method finds the
        /// dictionary that matches the zone's type and confirms the control is in it by reference.
        /// Collapsing the zone restores AlarmDASDefaultHeight, and then every zone is restacked.
        /// </summary>
        void DASGroupCtrlShowControlpoints(bool showControlpoints, AlarmDAS dasGroupCtrl)
        {
            Dictionary<long, AlarmDAS> dasList = new Dictionary<long, AlarmDAS>();
            Win32Window.SuspendDrawing(this);
            if (dasGroupCtrl.LocalOrGroupDAS == DASType.DASGroup)
            {
                dasList = m_GroupDAS;
            }
            else if (dasGroupCtrl.LocalOrGroupDAS == DASType.LocalDAS)
            {
                dasList = m_LocalDAS;
            }
            if (dasList.Count > 0)
            {
                var d = dasList.SingleOrDefault(n => n.Value == dasGroupCtrl).Value;
                if (d != null)
                {
                    d.ControlpointsVisible = showControlpoints;
                    if (!showControlpoints) d.Height = d.AlarmDASDefaultHeight;
                    PopulateLocalOrGroupDAS();
                }
            }
            Win32Window.ResumeDrawing(this);
        }

        /// <summary>
        /// The event argument is the object type the operator picked, which becomes the new view.
        /// </summary>
        private void CtrlRbClicked(object sender, UniLockObjectType rightButtonPushedType)
        {
            Win32Window.SuspendDrawing(this);
            ClearForm();
            Populate(rightButtonPushedType, false);
            Win32Window.ResumeDrawing(this);
        }

        private void ClearForm()
        {
            // The cursor is taken from the selector before the field is nulled. The selector
            // itself is then disposed along with the other removed controls.
            m_CtrlPos = m_ObjectTypeSelector.Bottom + DistanceBetweenControls;
            m_ObjectTypeSelector = null;
            // Controls are copied to a list first, because Clear empties the collection that would
            // otherwise be enumerated.
            var removedControls = Controls.Cast<Control>().ToList();
            Controls.Clear();
            foreach (var control in removedControls)
            {
                // Zone controls are kept in the dictionaries and reused; control points inside
                // group boxes are detached first so only the box is disposed.
                if (control is AlarmDAS) continue;
                if (control is GroupBox) control.Controls.Clear();
                control.Dispose();
            }
        }
        /// <summary>
        /// Object types other than DAS and Controlpoint leave the form empty.
        /// </summary>
        private void Populate(UniLockObjectType objectType, bool doEventsOnUpdate = true)
        {
            switch (objectType)
            {
                case UniLockObjectType.DAS:
                    PopulateObjectTypeSelector();
                    PopulateLocalOrGroupDAS(doEventsOnUpdate);
                    break;
                case UniLockObjectType.Controlpoint:
                    PopulateObjectTypeSelector(true);
                    PopulateControlPoints(doEventsOnUpdate);
                    break;
            }
        }
        /// <summary>
        /// Loads every control point with its alarm setup. More than 100 shows a message, closes
        /// the form and returns false. If the load is not OK, the dictionary stays empty and the
        /// method still returns true, so no entries are shown.
        /// </summary>
        private bool LoadAllKPunkts()
        {
            m_AllControlpointsWithDAS = new Dictionary<long, ControlPointAndAlarmSetup>();
            if (ULServiceClient.UniqueInstance.Data.LoadForAlarmView_KPunkt(out var allControlpoints) == UniLockDBResult.OK)
            {
                if (allControlpoints.Count > 100)
                {
                    UMessageBox.Show($"Denne funktion er ikke tilgængelig, når installationen indeholder mere end {100} k-punkter.", "For mange k-punkter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                    return false;
                }

                foreach (var controlPoint in allControlpoints)
                {
                    // If two entries share an OID, the later one wins.
                    m_AllControlpointsWithDAS[controlPoint.ControlPoint.OID] = controlPoint;
                }
            }
            m_Sorter = new AlarmObjectsSorter(allControlpoints);
            return true;
        }
        /// <summary>
        /// Rebuilds every zone and control point control. Each zone's expanded state is saved by
        /// key before the old zones are disposed, then restored on the new zones. A key that was
        /// not seen before gets the bool default, false (collapsed).
        /// </summary>
        private void GenerateOrUpdateControlpointsAndDAS()
        {
            var oldLocalVisibleControlpoints = GetControlpointsVisibleAlarmDas(m_LocalDAS);
            var oldGroupVisibleControlpoints = GetControlpointsVisibleAlarmDas(m_GroupDAS);
            foreach (var oldDas in m_LocalDAS.Values.Concat(m_GroupDAS.Values).ToList())
            {
                oldDas.UnHookEventHandlers();
                oldDas.Dispose();
            }
            m_LocalDAS.Clear();
            m_GroupDAS.Clear();
            foreach (var keyValuePair in GetGroupDasTypeList())
            {
                var showControlpoints = (from a in oldGroupVisibleControlpoints
                    where a.Key == keyValuePair.Value.AlarmSetup.DASGruppe_OID
                    select a.Value).FirstOrDefault();
                GenerateOrUpdateGroupDAS(keyValuePair.Value.AlarmSetup.DASGruppe_OID, showControlpoints);
            }
            foreach (var keyValuePair in GetLocalDasTypeList())
            {
                var showControlpoints = (from a in oldLocalVisibleControlpoints
                    where a.Key == keyValuePair.Key
                    select a.Value).FirstOrDefault();
                GenerateOrUpdateLocalDAS(keyValuePair.Key, showControlpoints);
            }
            // Each control point's previous control has its handlers unhooked and is replaced by a
            // new one.
            foreach (var setup in m_AllControlpointsWithDAS)
            {
                GenerateOrUpdateControlpoint(setup.Key, setup.Value);
            }
            MeasureResources("GenerateOrUpdateControlpointsAndDAS");
        }

        /// <summary>
        /// Maps each zone key to whether that zone currently shows its control points.
        /// </summary>
        private Dictionary<long, bool> GetControlpointsVisibleAlarmDas(Dictionary<long, AlarmDAS> alarmDas)
        {
            return alarmDas.ToDictionary(a => a.Key, a => a.Value.ControlpointsVisible);
        }

        private void GenerateOrUpdateControlpoint(long oid, ControlPointAndAlarmSetup item)
        {
            DisconnectAlarmControlpoint(oid);
            m_AllControlpoints[oid] = CreateAlarmControlpoint(item);
        }
        private IEnumerable<KeyValuePair<long, ControlPointAndAlarmSetup>> GetGroupDasTypeList()
        {
            // Only group setups that have a DASGroup object, ordered by group name. Several
            // control points can share one group OID.
            return m_AllControlpointsWithDAS.Where(setup => setup.Value.AlarmSetup.DASType == DASType.DASGroup && setup.Value.DASGroup != null).OrderBy(setup => setup.Value.DASGroup.ObjectName);
        }
        private IEnumerable<KeyValuePair<long, ControlPointAndAlarmSetup>> GetLocalDasTypeList()
        {
            // Local setups, ordered by control point name.
            return m_AllControlpointsWithDAS.Where(setup => setup.Value.AlarmSetup.DASType == DASType.LocalDAS).OrderBy(setup => setup.Value.ControlPoint.ObjectName);
        }

        private void DisconnectAlarmDAS(long oid, Dictionary<long, AlarmDAS> alarmDasList)
        {
            if (alarmDasList.TryGetValue(oid, out var outAlarmDasList))
            {
                outAlarmDasList.UnHookEventHandlers();
            }
        }
        private void DisconnectAlarmControlpoint(long oid)
        {
            if (m_AllControlpoints.TryGetValue(oid, out var alarmControlpoint))
            {
                alarmControlpoint.UnHookEventHandlers();
            }
        }
        private AlarmControlPoint CreateAlarmControlpoint(ControlPointAndAlarmSetup controlpointAndAlarmSetup)
        {
            var alarmKP = new AlarmControlPoint(controlpointAndAlarmSetup.ControlPoint, controlpointAndAlarmSetup.AlarmSetup);
            alarmKP.JumpToControlpoint += JumpToControlpoint;
            return alarmKP;
        }

        /// <summary>
        /// Keyed by control point OID. If the sorter has no data for that OID, no zone is created.
        /// </summary>
        private void GenerateOrUpdateLocalDAS(long oid, bool showControlpoints)
        {
            DisconnectAlarmDAS(oid, m_LocalDAS);
            if (m_Sorter.GetDataForLocalDAS(oid, out dbKPunkt _, out dbAlarmSetup alarmSetup, out var setups))
            {
                var item = new AlarmDAS(null, alarmSetup, showControlpoints, DASType.LocalDAS, setups);
                item.ShowControlpoints += DASGroupCtrlShowControlpoints;
                item.JumpToControlpoint += JumpToControlpoint;
                m_LocalDAS[oid] = item;
            }
        }
        /// <summary>
        /// The first control point of a group creates the zone, and later ones with the same group
        /// OID return here. Example: three control points in group 7 produce one AlarmDAS under key
        /// 7.
        /// </summary>
        private void GenerateOrUpdateGroupDAS(long oid, bool showControlpoints)
        {
            if (m_GroupDAS.ContainsKey(oid)) return;
            DisconnectAlarmDAS(oid, m_GroupDAS);
            if (m_Sorter.GetDataForDasGroup(oid, out var dasGroup, out dbKPunkt _, out dbAlarmSetup alarmSetup, out var setups))
            {
                var ctrl = new AlarmDAS(dasGroup, alarmSetup, showControlpoints, DASType.DASGroup, setups);
                ctrl.ShowControlpoints += DASGroupCtrlShowControlpoints;
                ctrl.JumpToControlpoint += JumpToControlpoint;
                m_GroupDAS.Add(oid, ctrl);
            }
        }

        /// <summary>
        /// Sending 0 undoes the subscription made in ObjectAlarmManagementShown. The cached
        /// controls are then unhooked so they no longer call back into this form.
        /// </summary>
        private void ObjectAlarmManagementFormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                ULServiceClient.UniqueInstance?.Data?.SetEventObjectNotification(UniLockObjectType.AlarmEvent, 0);
            }
            catch
            {
                // method can cause exceptions if comming disposed
            }
            
            foreach (var controlPoint in m_GroupDAS.Values)
            {
                controlPoint.UnHookEventHandlers();
            }
            foreach (var controlPoint in m_LocalDAS.Values)
            {
                controlPoint.UnHookEventHandlers();
            }
            foreach (var controlPoint in m_AllControlpoints.Values)
            {
                controlPoint.UnHookEventHandlers();
            }
        }
        /// <summary>
        /// Cached zone and control point controls are not always children of the form, because
        /// ClearForm detaches them. They are therefore disposed explicitly, in reverse order, after
        /// the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
            var toBeDisposed = m_GroupDAS.Values.ToList();
            for (var index = toBeDisposed.Count - 1; index >= 0; index--)
            {
                toBeDisposed[index].Dispose();
            }
            m_GroupDAS.Clear();
            var toBeDisposed2 = m_LocalDAS.Values.ToList();
            for (var index = toBeDisposed2.Count - 1; index >= 0; index--)
            {
                toBeDisposed2[index].Dispose();
            }
            m_LocalDAS.Clear();
            var toBeDisposed3 = m_AllControlpoints.Values.ToList();
            for (var index = toBeDisposed3.Count - 1; index >= 0; index--)
            {
                toBeDisposed3[index].Dispose();
            }
            m_ObjectTypeSelector?.Dispose();
            MeasureResources("Dispose");
        }

        private void ObjectAlarmManagementLoad(object sender, EventArgs e)
        {
            LoadWindowSettings(UniLockObjectType.AlarmSetup);
        }

        /// <summary>
        /// The Windows user32 call used by MeasureResources to read the process's GDI and USER
        /// handle counts.
        /// </summary>
        [DllImport("User32")]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);
        /// <summary>
        /// On Windows, logs the GDI (flag 0) and USER (flag 1) handle counts of the process, tagged with the
        /// calling step, to follow handle use.
        /// </summary>
        private static void MeasureResources(string function = "")
        {
            // GetGuiResources is Windows' user32 only (Mono has no entry point for it).
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            int gdi;
            int user;
            using (Process p = Process.GetCurrentProcess())
            {
                gdi = GetGuiResources(p.Handle, 0);
                user = GetGuiResources(p.Handle, 1);
            }
            System.Diagnostics.Trace.WriteLine($"Function:{function}   GDI handles:{gdi}  User handles: {user}");
        }

        /// <summary>
        /// Sets up the form and wires its Load, Shown and FormClosed handlers. AutoScroll with a 20
        /// px bottom margin lets the stacked list scroll past its last control.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ObjectAlarmManagement));
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoScrollMargin = new Size(0, 20);
            ClientSize = new Size(694, 501);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            Name = "ObjectAlarmManagement";
            ShowInTaskbar = false;
            Text = "Tyverialarmstyring";
            FormClosed += ObjectAlarmManagementFormClosed;
            Load += ObjectAlarmManagementLoad;
            Shown += ObjectAlarmManagementShown;
            ResumeLayout(false);
        }
    }
}
