/*
 * Applies the operator's edits of a video server to the view model and then announces them. Each
 * handler changes the selected server or the selection state in the view info, sets or clears the
 * dirty flag through SetDirty, and calls the view model's Notify methods so the views refresh.
 * Saving is handed to the save handler, and deleting logs out first. Login, logout and camera
 * fetching talk to the server itself and set the view info's status flags from the result. Showing
 * a camera raises ShowVideoViewerForm, or ShowSetupForm when an external video component is
 * missing.
 */
using System;
using System.Linq;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// Carries the operator's edits of a video server into its view model and tells the views
    /// through the view model's notifications; saving goes through the maker's save handler.
    /// </summary>
    class VideoServerController : IVideoServerController
    {
        private readonly IVideoServerViewModel m_ViewModel;
        private readonly IVideoServerSaveHandler m_SaveHandler;

        public event Action<UniLockObjectType> ShowSetupForm;
        public event Action<IVideoCamera> ShowVideoViewerForm;

        public VideoServerController(IVideoServerViewModel viewModel, IVideoServerSaveHandler saveHandler)
        {
            m_ViewModel = viewModel;
            m_SaveHandler = saveHandler;
        }

        /// <summary>
        /// Both shortcuts read the view model on each use, so they follow whichever server is
        /// selected at the time of the call.
        /// </summary>
        private IVideoServer Server => m_ViewModel.SelectedVideoServer;

        private IVideoServerViewInfo ViewInfo => m_ViewModel.SelectedVideoServerViewInfo;

        /// <summary>
        /// A newly selected server starts clean: control points are reloaded, Dirty is cleared and
        /// all views are refreshed.
        /// </summary>
        public void OnNewVideoServerSelected(long oid)
        {
            m_ViewModel.LoadAvailableControlpoints();
            SetDirty(false);
            m_ViewModel.NotifyUpdateAll();
        }

        /// <summary>
        /// A new server starts dirty, so it counts as unsaved until it is saved or undone.
        /// </summary>
        public void OnNewVideoServerAdded(IVideoServer videoServer)
        {
            m_ViewModel.CreateNewVideoServer(videoServer);
            m_ViewModel.LoadAvailableControlpoints();
            m_ViewModel.EnableAllControls(true);
            SetDirty(true);
            m_ViewModel.NotifyUpdateAll();
        }

        public UniLockDBResult OnSaveVideoServer(string serverName)
        {
            return m_SaveHandler.Save(serverName);
        }

        public UniLockDBResult OnDeleteVideoServer()
        {
            // The server is logged out before the model deletes it; Dirty is cleared whether or
            // not the delete succeeded.
            OnLogoutServer();
            var result = m_ViewModel.DeleteVideoServer();
            SetDirty(false);
            return result;
        }

        public void OnUndo()
        {
            m_ViewModel.OnUndo();
            SetDirty(false);
        }

        public void OnLoginServer(IVideoServerLogin loginInfo)
        {
            if (!m_ViewModel.IsSelectedVideoServerValid)
                return;

            // The login info is stored on the server before Login so the attempt uses it; the
            // resulting status is traced with the address.
            Server.SetLoginInfo(loginInfo);
            var status = Server.Login();
            SyvotoTrace.Tracer.TraceInformation("VideoServerController::OnLoginServer  {0}  {1}", loginInfo.ServerAddress, status);

            // A rejected user still reached the server; any other failure did not.
            ViewInfo.ServerAddressStatus = status == LoginStatus.OK || status == LoginStatus.InvalidUserCredentials;
            // Example: OK sets both flags and fetches the cameras, InvalidUserCredentials sets
            // only the address flag, and any other status clears both.
            ViewInfo.UsernamePasswordStatus = status == LoginStatus.OK;
            if (status == LoginStatus.OK)
                Server.GetAvailableCamerasFromServer();

            m_ViewModel.NotifyLoginChanged();
            m_ViewModel.NotifyAvailableCamerasListChanged();
        }

        public void OnLogoutServer()
        {
            // Returns without action when no valid server is selected or it is not connected; the
            // call from OnDeleteVideoServer then does nothing for an offline server.
            if (!m_ViewModel.IsSelectedVideoServerValid || !Server.Connected)
                return;

            Server.Logout();
            // Both status flags and VideoRunning are cleared so the views show the server as
            // disconnected.
            ViewInfo.ServerAddressStatus = ViewInfo.UsernamePasswordStatus = false;
            m_ViewModel.VideoRunning = false;
            m_ViewModel.NotifyLoginChanged();
            m_ViewModel.NotifyUpdateAvailableCamerasList();
        }

        public void OnGetCamerasFromServer()
        {
            if (!m_ViewModel.IsSelectedVideoServerValid || !Server.Connected)
                return;

            Server.GetAvailableCamerasFromServer();
            m_ViewModel.NotifyAvailableCamerasListChanged();
            m_ViewModel.NotifyUpdateTimeSync();
        }

        public void NoteChanged(string note)
        {
            if (!m_ViewModel.IsSelectedVideoServerValid)
                return;
            // Note, name and login info edits only change the server and mark it dirty; the only
            // notification sent is the dirty change.
            Server.Note = note;
            SetDirty(true);
        }

        public void VideoServerNameChanged(string serverName)
        {
            if (!m_ViewModel.IsSelectedVideoServerValid)
                return;
            Server.ObjectName = serverName;
            SetDirty(true);
        }

        public void OnLoginInfoChanged(IVideoServerLogin loginInfo)
        {
            if (!m_ViewModel.IsSelectedVideoServerValid)
                return;
            Server.SetLoginInfo(loginInfo);
            SetDirty(true);
        }

        public void OnCameraAdded(string manufacturId)
        {
            // The added camera becomes the selected one in the in-use list, so the control point
            // settings show it.
            Server.AddCameraToCamerasInUse(manufacturId);
            SelectCamera(SelectedCameraList.InUse, Server.GetCameraFromCamerasInUse(manufacturId));
            SetDirty(true);
            m_ViewModel.NotifyCamerasInUseChanged();
            m_ViewModel.NotifyControlpointVideoSettingsChanged();
        }

        public void OnCameraDeleted(string manufacturId)
        {
            Server.DeleteCameraFromCamerasInUse(manufacturId);
            // After a delete, the first in-use camera is selected, or none when the list is empty;
            // SelectCamera then stores an empty ManufacturID.
            SelectCamera(SelectedCameraList.InUse, Server.CamerasInUse.FirstOrDefault());
            SetDirty(true);
            m_ViewModel.NotifyCamerasInUseChanged();
            m_ViewModel.NotifyControlpointVideoSettingsChanged();
        }

        public void OnAvailableCameraSelected(string manufacturId)
        {
            // Selecting in one list makes that list the active one (CameraListActive), and the
            // control point settings follow the selection.
            SelectCamera(SelectedCameraList.Available, Server.GetCameraFromAvailableCameras(manufacturId));
            m_ViewModel.NotifyAvailableCameraSelected();
            m_ViewModel.NotifyControlpointVideoSettingsChanged();
        }

        public void OnCamerasInUseCameraSelected(string manufacturId)
        {
            SelectCamera(SelectedCameraList.InUse, Server.GetCameraFromCamerasInUse(manufacturId));
            m_ViewModel.NotifyCamerasInUseCameraSelected();
            m_ViewModel.NotifyControlpointVideoSettingsChanged();
        }

        public void OnUniLockCameraNameChanged(string cameraName)
        {
            // Renames the camera selected in the view info, not one passed in.
            Server.SetCameraUnilockName(ViewInfo.SelectedCameraManufacturID, cameraName);
            SetDirty(true);
            m_ViewModel.NotifyCamerasInUseChanged();
        }

        public void OnMoveToChoosenControlpoint(long controlpointOid)
        {
            // Ties the control point, with its name looked up in the view model, to the selected
            // camera and selects it in the chosen list; the reverse move below selects it in the
            // available list instead.
            Server.AddControlpointToCamera(controlpointOid, m_ViewModel.GetControlpointName(controlpointOid), ViewInfo.SelectedCameraManufacturID);
            ViewInfo.SelectedChoosenControlpointOID = controlpointOid;
            SetDirty(true);
            m_ViewModel.NotifyControlpointVideoSettingsChanged();
        }

        public void OnMoveFromChoosenControlpoint(long controlpointOid)
        {
            Server.DeleteControlpointFromChoosenList(controlpointOid, ViewInfo.SelectedCameraManufacturID);
            ViewInfo.SelectedAvailableControlpointOID = controlpointOid;
            SetDirty(true);
            m_ViewModel.NotifyControlpointVideoSettingsChanged();
        }

        /// <summary>
        /// Selection only: no dirty flag and no notification.
        /// </summary>
        public void OnAvailableControlpointSelected(long controlpointOid)
        {
            ViewInfo.SelectedAvailableControlpointOID = controlpointOid;
        }

        public void OnChoosenControlpointSelected(long controlpointOid)
        {
            ViewInfo.SelectedChoosenControlpointOID = controlpointOid;
        }

        /// <summary>
        /// The selected camera is shown in the video viewer window once its video components are
        /// installed; else the setup panel of the missing component is asked for.
        /// </summary>
        public void OnShowVideoViewerForm()
        {
            // With no view info or no selected camera, nothing happens.
            var camera = ViewInfo != null ? ViewInfo.SelectedCamera : null;
            if (camera == null)
                return;

            UniLockObjectType missingComponent;
            // When Verify returns false, it reports the component to set up through
            // missingComponent.
            if (!Syvoto.UniLock.UniLockVideo.ExternalVideoComponents.Verify(camera, out missingComponent))
                ShowSetupForm?.Invoke(missingComponent);
            else
                ShowVideoViewerForm?.Invoke(camera);
        }

        public void OnGetCameraTime(string manufacturId)
        {
            var camera = Server.GetCameraFromCamerasInUse(manufacturId);
            if (camera == null)
                return;
            // GetTime receives the server and the PC's current time as a year-month-day
            // hour-minute-second string.
            camera.GetTime(Server, DateTime.Now.FormatTime_YMD_HMS());
            m_ViewModel.NotifyUpdateTimeSync();
        }

        public void OnSetCameraTime(string manufacturId)
        {
            var camera = Server.GetCameraFromCamerasInUse(manufacturId);
            if (camera == null)
                return;
            // The camera's clock is set to the PC's time and then read back before the time sync
            // view is refreshed.
            camera.SetTime(Server, DateTime.Now);
            camera.GetTime(Server, DateTime.Now.FormatTime_YMD_HMS());
            m_ViewModel.NotifyUpdateTimeSync();
        }

        private void SelectCamera(SelectedCameraList list, IVideoCamera camera)
        {
            ViewInfo.CameraListActive = list;
            ViewInfo.SelectedCamera = camera;
            // With no camera, the ManufacturID becomes an empty string, never null.
            ViewInfo.SelectedCameraManufacturID = camera != null ? camera.ManufacturID : string.Empty;
        }

        private void SetDirty(bool dirty)
        {
            // Write, then notify; every dirty change in this class goes through here.
            m_ViewModel.Dirty = dirty;
            m_ViewModel.NotifyDirtyChanged();
        }
    }
}
