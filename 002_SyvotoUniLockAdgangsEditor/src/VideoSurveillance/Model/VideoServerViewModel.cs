/*
 * Holds the single video server being edited, a clone of it used to undo edits, and a sorted list
 * of controlpoint names loaded from the service client. Assigning SelectedVideoServer is the
 * central step: it takes a new clone, rebuilds the view info and raises UpdateAll to every
 * subscribed observer. Views attach with Subscribe, which wires each observer handler to one
 * event, and the Notify methods raise an event only when a handler is attached. Saving and
 * deleting go through ULServiceClient.UniqueInstance with the current OperatorSession.SessionInfo
 * and hand the UniLockDBResult back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Winforms;

using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model
{
    /// <summary>
    /// Implements both the command interface used by the view and the update interface that carries
    /// the events, so a single instance serves as both model and event source.
    /// </summary>
    internal class VideoServerViewModel : IVideoServerViewModel, IVideoServerViewModelUpdated
    {
        #region IVideoServerViewModelUpdated Members

        #region Events

        /// <summary>
        /// The dirty, playback-dirty and enable events pass only a bool; the other events, apart
        /// from the clear event, pass this view model so handlers can read its state.
        /// </summary>
        public event Action<bool> DirtyChanged;
        public event Action<bool> PlaybackDirtyChanged;
        public event Action<bool> EnableAllControlsChanged;
        public event Action ClearAllControlsChanged;
        public event Action<IVideoServerViewModel> UpdateAll;
        public event Action<IVideoServerViewModel> UpdateTimeSync;
        public event Action<IVideoServerViewModel> UpdateAvailableCamerasList;
        public event Action<IVideoServerViewModel> LoginVideoServerChanged;
        public event Action<IVideoServerViewModel> CamerasInUseChanged;
        public event Action<IVideoServerViewModel> AvailableCamerasListChanged;
        public event Action<IVideoServerViewModel> ControlpointVideoSettingsChanged;
        public event Action<IVideoServerViewModel> AvailableCameraSelectedChanged;
        public event Action<IVideoServerViewModel> CamerasInUseSelectedChanged;

        #endregion

        #region Implementation of IVideoServerViewInfo

        /// <summary>
        /// Indicates if edits are made but not saved to the database.
        /// </summary>
        public bool Dirty { get; set; }

        /// <summary>
        /// Indicates changes to the Playback meesage to be updated in the Recorder.
        /// </summary>
        public bool PlaybackDirty { get; set; }

        public bool VideoRunning { get; set; }

        /// <summary>
        /// Set only in the constructor; it supplies new, empty video servers and fresh view info
        /// objects.
        /// </summary>
        public IVideoSurveillanceFactory Factory { get; private set; }

        /// <summary>
        /// Valid when a video server is selected.
        /// </summary>
        public bool IsSelectedVideoServerValid
        {
            get { return SelectedVideoServer != null; }
        }

        /// <summary>
        /// The video server operated on.
        /// </summary>
        private IVideoServer m_SelectedVideoServer;
        public IVideoServer SelectedVideoServer
        {
            get { return m_SelectedVideoServer; }
            set
            {
                m_SelectedVideoServer = value;
                // Runs after the backing field is written, so the copy is taken from the new
                // server; assigning null leaves the copy null as well.
                SelectedVideoServerCopy = IsSelectedVideoServerValid ? (IVideoServer)SelectedVideoServer.Clone() : null;
                // View info is rebuilt before UpdateAll is raised, so observers reading
                // SelectedVideoServerViewInfo in their handler see the selections for the new
                // server.
                UpdateViewInfo();
                NotifyUpdateAll();
            }
        }

        /// <summary>
        /// A copy of the selected video server.
        /// </summary>
        public IVideoServer SelectedVideoServerCopy { get; private set; }

        /// <summary>
        /// Selections and associations concern the edited database object.
        /// </summary>
        public IVideoServerViewInfo SelectedVideoServerViewInfo { get; private set; }

        /// <summary>
        /// Controlpoints used in video channel selection.
        /// </summary>
        private readonly SortedList<long, string> m_AvailableControlpoints;
        /// <summary>
        /// Exposes the SortedList itself, so enumeration is ordered by OID ascending; keys added as
        /// 7 then 3 are listed as 3, 7.
        /// </summary>
        public IEnumerable<KeyValuePair<long, string>> AvailableControlpoints
        {
            get { return m_AvailableControlpoints; }
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Makes no service calls for controlpoints; LoadAvailableControlpoints must be called to
        /// fill the list.
        /// </summary>
        public VideoServerViewModel(IVideoSurveillanceFactory factory)
        {
            Factory = factory;
            // Must be created before SelectedVideoServer is assigned, because the setter calls
            // UpdateViewInfo, which reads this list; here it is still empty, so the selected
            // available controlpoint OID starts as 0.
            m_AvailableControlpoints = new SortedList<long, string>();
            SelectedVideoServer = Factory.GetNewVideoServer(null);
        }

        #endregion

        #region Implementation of IVideoServerViewModel

        /// <summary>
        /// Create a new IVideoServer object.
        /// </summary>
        public void CreateNewVideoServer(IVideoServer videoServer)
        {
            // With null a fresh server is created and controlpoints are reloaded; otherwise a
            // clone is selected, so edits never touch the caller's object and the controlpoint
            // list is left as it is.
            if (videoServer == null)
            {
                SelectedVideoServer = Factory.GetNewVideoServer(null);
                // Runs after the setter, so the view info built there used the controlpoint list
                // as it stood before this reload.
                LoadAvailableControlpoints();
            }
            else
                SelectedVideoServer = (IVideoServer)videoServer.Clone();
        }

        /// <summary>
        /// Delete the IVideoServer object in the database.
        /// </summary>
        public UniLockDBResult DeleteVideoServer()
        {
            // Stays OK when no server is selected, so deleting with nothing selected makes no
            // service call and reports success.
            var result = UniLockDBResult.OK;

            // Check for existence of db video server.
            if (IsSelectedVideoServerValid)
            {
                // Exists, delete it.
                if (SelectedVideoServer.OID != 0)
                {
                    // An OID of 0 means the server was never saved, so only the in-memory
                    // selection is dropped; only the OID and name are sent for deletion.
                    var data = new dbVideoServer { OID = SelectedVideoServer.OID, ObjectName = SelectedVideoServer.ObjectName };
                    result = ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(OperatorSession.SessionInfo, data, true, true);
                }
                // Cleared whatever the delete result was; the setter also clears the copy and
                // raises UpdateAll with empty view info.
                SelectedVideoServer = null;
            }

            return result;
        }

        /// <summary>
        /// Clear controls on IVideoServerView.
        /// </summary>
        public void ClearAllControls()
        {
            NotifyClearAllControls();
        }

        /// <summary>
        /// Enable controls on IVideoServerView.
        /// </summary>
        public void EnableAllControls(bool enable)
        {
            NotifyEnableAllControls(enable);
        }

        /// <summary>
        /// Save the selected IVideoServer object to the database.
        /// </summary>
        public UniLockDBResult SaveVideoServer(string serverName)
        {
            // Stays Error when no server is selected or when the save throws.
            var video = UniLockDBResult.Error;

            try
            {
                if (IsSelectedVideoServerValid)
                {
                    // The name is written to the live object before the save, so it remains even
                    // if the save fails.
                    SelectedVideoServer.ObjectName = serverName;

                    // Save to database.
                    long oid;
                    var videoServer = dbVideoServer.CreateVideoServer(SelectedVideoServer);
                    // The service returns the stored OID through the out parameter.
                    video = ULServiceClient.UniqueInstance.Data.SaveVideoServer(OperatorSession.SessionInfo, videoServer, out oid);
                    // Assigned whatever the result was, so a later save or delete uses this OID.
                    SelectedVideoServer.OID = oid;

                    // Refresh copy.
                    if (video == UniLockDBResult.OK)
                        SelectedVideoServerCopy = (IVideoServer)SelectedVideoServer.Clone();
                }
            }
            catch (Exception e)
            {
                // Exceptions are traced and shown to the user rather than rethrown, so callers
                // learn of the failure only through the Error result.
                SyvotoTrace.Tracer.TraceError("VideoServerViewModel::SaveVideoServer  Exception  {0}", e.ToString());
                UMessageBox.Show("Fejl ved gemning af videoserveren i databasen", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return video;
        }

        /// <summary>
        /// Load control points available for video rendering.
        /// </summary>
        public bool LoadAvailableControlpoints()
        {
            dbOIDDictionary availableControlpoints;
            // Loads the OID-to-name dictionary for every persisted controlpoint.
            var result = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out availableControlpoints, UniLockObjectType.Controlpoint);
            if (result.IsOk)
            {
                // The list is cleared only after a successful load, so on failure the previous
                // entries stay available.
                m_AvailableControlpoints.Clear();
                foreach (var controlpoint in availableControlpoints.Elements)
                {
                    // Indexer assignment rather than Add, so a repeated key keeps the last name
                    // instead of throwing.
                    m_AvailableControlpoints[controlpoint.Key] = controlpoint.Value;
                }
            }

            return result.IsOk;
        }

        public string GetControlpointName(long controlpointOid)
        {
            string controlpointName;
            // Returns null for an OID not in the loaded list instead of throwing.
            return m_AvailableControlpoints.TryGetValue(controlpointOid, out controlpointName) ? controlpointName : null;
        }
        
        /// <summary>
        /// Clone a video server to this view model. Controls update.
        /// </summary>
        public void CloneVideoServerAndUpdate(IVideoServer videoServer)
        {
            // A null argument is ignored: no selection change and no events.
            if (videoServer == null)
                return;

            SelectedVideoServer = (IVideoServer)videoServer.Clone();
            // Reloaded after the setter, so the view info from the setter used the previous
            // controlpoint list.
            LoadAvailableControlpoints();
        }

        public void OnUndo()
        {
            // The copy is null only when no server is selected, so undo then does nothing.
            if (SelectedVideoServerCopy != null)
            {
                // Selects a clone of the copy rather than the copy itself, so later edits cannot
                // alter the undo snapshot; the setter then takes a new copy of the restored state.
                SelectedVideoServer = (IVideoServer)SelectedVideoServerCopy.Clone();
            }
        }

        #endregion

        #region Observer subscribe and unsubscribe

        /// <summary>
        /// Each call adds every handler again, so subscribing the same observer twice makes it
        /// receive each notification twice; Unsubscribe removes one registration per handler.
        /// </summary>
        public void Subscribe(IVideoServerViewModelObserver observer)
        {
            UpdateAll += observer.OnUpdateAll;
            DirtyChanged += observer.OnDirtyChanged;
            PlaybackDirtyChanged += observer.OnPlaybackDirtyChanged;
            LoginVideoServerChanged += observer.OnLoginVideoServerChanged;
            CamerasInUseChanged += observer.OnCamerasInUseListChanged;
            AvailableCamerasListChanged += observer.OnAvailableCamerasListChanged;
            ControlpointVideoSettingsChanged += observer.OnControlpointVideoSettingsChanged;
            AvailableCameraSelectedChanged += observer.OnAvailableCameraSelectedChanged;
            CamerasInUseSelectedChanged += observer.OnCamerasInUseSelectedChanged;
            ClearAllControlsChanged += observer.OnClearAllControls;
            EnableAllControlsChanged += observer.OnEnableAllControlsChanged;
            UpdateTimeSync += observer.OnUpdateTimeSync;
            UpdateAvailableCamerasList += observer.OnUpdateAvailableCamerasList;
        }

        public void Unsubscribe(IVideoServerViewModelObserver observer)
        {
            UpdateAll -= observer.OnUpdateAll;
            DirtyChanged -= observer.OnDirtyChanged;
            PlaybackDirtyChanged -= observer.OnPlaybackDirtyChanged;
            LoginVideoServerChanged -= observer.OnLoginVideoServerChanged;
            CamerasInUseChanged -= observer.OnCamerasInUseListChanged;
            AvailableCamerasListChanged -= observer.OnAvailableCamerasListChanged;
            ControlpointVideoSettingsChanged -= observer.OnControlpointVideoSettingsChanged;
            AvailableCameraSelectedChanged -= observer.OnAvailableCameraSelectedChanged;
            CamerasInUseSelectedChanged -= observer.OnCamerasInUseSelectedChanged;
            ClearAllControlsChanged -= observer.OnClearAllControls;
            EnableAllControlsChanged -= observer.OnEnableAllControlsChanged;
            UpdateTimeSync -= observer.OnUpdateTimeSync;
            UpdateAvailableCamerasList -= observer.OnUpdateAvailableCamerasList;
        }

        #endregion

        #region Notification methods

        public void NotifyDirtyChanged()
        {
            // The null check skips raising when no handler is attached, which would otherwise
            // throw a NullReferenceException.
            if (DirtyChanged != null)
                DirtyChanged(Dirty);
        }

        public void NotifyPlaybackDirtyChanged()
        {
            if (PlaybackDirtyChanged != null)
                PlaybackDirtyChanged(PlaybackDirty);
        }

        public void NotifyUpdateAll()
        {
            if (UpdateAll != null)
                UpdateAll(this);
        }

        public void NotifyUpdateTimeSync()
        {
            if (UpdateTimeSync != null)
                UpdateTimeSync(this);
        }

        public void NotifyUpdateAvailableCamerasList()
        {
            if (UpdateAvailableCamerasList != null)
                UpdateAvailableCamerasList(this);
        }

        public void NotifyLoginChanged()
        {
            if (LoginVideoServerChanged != null)
                LoginVideoServerChanged(this);
        }

        public void NotifyAvailableCameraSelected()
        {
            if (AvailableCameraSelectedChanged != null)
                AvailableCameraSelectedChanged(this);
        }

        public void NotifyCamerasInUseCameraSelected()
        {
            if (CamerasInUseSelectedChanged != null)
                CamerasInUseSelectedChanged(this);
        }

        public void NotifyCamerasInUseChanged()
        {
            if (CamerasInUseChanged != null)
                CamerasInUseChanged(this);
        }

        public void NotifyAvailableCamerasListChanged()
        {
            if (AvailableCamerasListChanged != null)
                AvailableCamerasListChanged(this);
        }

        public void NotifyControlpointVideoSettingsChanged()
        {
            if (ControlpointVideoSettingsChanged != null)
                ControlpointVideoSettingsChanged(this);
        }

        /// <summary>
        /// Private; reached only through EnableAllControls.
        /// </summary>
        private void NotifyEnableAllControls(bool enable)
        {
            if (EnableAllControlsChanged != null)
                EnableAllControlsChanged(enable);
        }

        /// <summary>
        /// Private; reached only through ClearAllControls.
        /// </summary>
        private void NotifyClearAllControls()
        {
            if (ClearAllControlsChanged != null)
                ClearAllControlsChanged();
        }

        #endregion

        /// <summary>
        /// Replaces the view info with a new object from the factory on every call, so selections
        /// from a previously selected server are discarded; with no server selected the new object
        /// is left at its factory defaults.
        /// </summary>
        private void UpdateViewInfo()
        {
            // Initialize combobox and other info.
            SelectedVideoServerViewInfo = Factory.GetViewInfo();
            if (IsSelectedVideoServerValid)
            {
                // Available camera selection
                if (SelectedVideoServer.Connected)
                {
                    if (SelectedVideoServer.AvailableCameras.Any())
                        SelectedVideoServerViewInfo.SelectedCameraManufacturID = SelectedVideoServer.AvailableCameras.ElementAt(0).ManufacturID;
                }

                // Used camera selection
                SelectedVideoServerViewInfo.SelectedCameraManufacturID = (SelectedVideoServer.CamerasInUse.Any()) ? SelectedVideoServer.CamerasInUse.ElementAt(0).ManufacturID : string.Empty;
                // Finds the in-use camera whose ID was chosen above; an empty list gives the ID
                // string.Empty and no match, so SelectedCamera is null, and SingleOrDefault throws
                // if two cameras in use share that ID.
                SelectedVideoServerViewInfo.SelectedCamera =
                    SelectedVideoServer.CamerasInUse.SingleOrDefault(n => n.ManufacturID == SelectedVideoServerViewInfo.SelectedCameraManufacturID);

                // Controlpoint selection
                SelectedVideoServerViewInfo.SelectedAvailableControlpointOID = m_AvailableControlpoints.Any() ? m_AvailableControlpoints.ElementAt(0).Key : 0;
                // Together with the line above, the available controlpoint selection becomes the
                // lowest loaded OID, or 0 for an empty list, while the chosen controlpoint is
                // reset to 0.
                SelectedVideoServerViewInfo.SelectedChoosenControlpointOID = 0;

                // Both status flags start false for every newly selected server.
                SelectedVideoServerViewInfo.ServerAddressStatus = false;
                SelectedVideoServerViewInfo.UsernamePasswordStatus = false;
            }
        }
    }
}
