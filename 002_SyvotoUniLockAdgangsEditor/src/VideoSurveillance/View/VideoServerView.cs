/*
 * Builds one maker's video tab from a login part (Milestone) or a time part (any other maker), a
 * camera picker and a control point panel, and wires their events to the controller in the
 * constructor. Unsubscribe removes the same handlers. The view model arrives only through the
 * observer methods, and each of them stores it in m_ViewModel before refreshing the parts, so
 * FillFormWithServerInformation, SetView and PlayVideo do nothing until one of them has run. Live
 * video is owned by the view: PlayVideo replaces any running source, StopVideo stops and disposes
 * it, and Unsubscribe and OnClearAllControls both stop it first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.UniLockVideo.Milestone;
using Syvoto.UniLock.UniLockVideo.Onvif;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// The video tab of the video server window for one maker: the server login (Milestone) or the
    /// camera time (Onvif), the camera picker and the control points of the selected camera. The
    /// parts' input goes to the controller; the view model's changes come back through the
    /// observer methods.
    /// </summary>
    class VideoServerView : UserControl, IVideoServerView
    {
        /// <summary>
        /// Decides which server part the constructor builds and which live source type PlayVideo
        /// creates.
        /// </summary>
        private readonly VideoManufacturer m_Manufacturer;
        private readonly IVideoServerController m_Controller;
        /// <summary>
        /// Only one of m_Login and m_TimeSync is created, depending on the maker; the other stays
        /// null, which is why every use of them goes through a null check or ?.
        /// </summary>
        private readonly LoginMilestone m_Login;
        private readonly TimeSyncOnvif m_TimeSync;
        private readonly CameraPicker m_CameraPicker;
        private readonly ControlpointVideoSettings m_ControlpointSettings;
        /// <summary>
        /// Null until the first observer method that receives a view model runs, and replaced by
        /// each later one.
        /// </summary>
        private IVideoServerViewModel m_ViewModel;
        /// <summary>
        /// The live source now playing, or null; the view owns it and releases it only in
        /// StopVideo.
        /// </summary>
        private IVideoSourceLive m_LiveSource;

        public event Action<bool> DirtyChanged;
        public event Action<Control, UniLockObjectType> JumpToControlPoint;

        public VideoServerView(VideoManufacturer manufacturer, IVideoServerController controller)
        {
            m_Manufacturer = manufacturer;
            m_Controller = controller;

            // Top-down without wrapping stacks the parts in one column in the order they are
            // added: server part, camera picker, control points. AutoSize lets the panel grow to
            // fit them.
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            if (manufacturer == VideoManufacturer.Milestone)
            {
                m_Login = new LoginMilestone();
                layout.Controls.Add(m_Login);
            }
            else
            {
                m_TimeSync = new TimeSyncOnvif();
                layout.Controls.Add(m_TimeSync);
            }
            m_CameraPicker = new CameraPicker();
            m_CameraPicker.SetupGrid();
            // The picker gets the maker's enum name as its server name, e.g. "Milestone".
            m_CameraPicker.SetVideoServerName(manufacturer.ToString());
            layout.Controls.Add(m_CameraPicker);
            m_ControlpointSettings = new ControlpointVideoSettings();
            m_ControlpointSettings.SetupGrid();
            layout.Controls.Add(m_ControlpointSettings);

            AutoSize = true;
            Controls.Add(layout);
            // Runs last, after every part exists, because it attaches handlers to each of them.
            Subscribe();
        }

        /// <summary>
        /// Set by VideoServerViewContainer when it builds this view.
        /// </summary>
        public VideoServerViewContainer ViewContainer { get; set; }

        public string ServerAddress { get; set; }

        public int ServerPort { get; set; }

        public MVCFactoryBase VideoServerSpecificFactory { get; internal set; }

        /// <summary>
        /// Shows the selected server's login data in the server fields.
        /// </summary>
        public void FillFormWithServerInformation()
        {
            // Returns without change when no view model has arrived yet, the selected server is
            // not valid, or it has no login info; the two properties then keep their earlier
            // values.
            if (m_ViewModel == null || !m_ViewModel.IsSelectedVideoServerValid || m_ViewModel.SelectedVideoServer.LoginInfo == null)
                return;

            ServerAddress = m_ViewModel.SelectedVideoServer.LoginInfo.ServerAddress;
            int port;
            // The login info holds the port as text; text that does not parse as an int gives 0,
            // e.g. "8080" gives 8080, while "" or "abc" gives 0.
            ServerPort = int.TryParse(m_ViewModel.SelectedVideoServer.LoginInfo.ServerPort, out port) ? port : 0;
            // Only a Milestone view has the login part, so for other makers only the two
            // properties are set.
            m_Login?.Populate(m_ViewModel);
        }

        /// <summary>
        /// Offers the given cameras not yet taken into use as the server's available cameras.
        /// </summary>
        public void SetView(List<TreeViewDTO> unassignedBoards)
        {
            if (m_ViewModel == null || !m_ViewModel.IsSelectedVideoServerValid)
                return;

            // Each board id is looked up with GetCameraFromAvailableCameras, and ids for which it
            // returns null are dropped. For example, ids 3 and 7 where only 7 is found give a list
            // holding only camera 7; an empty board list gives an empty list.
            var cameras = new List<IVideoCamera>();
            foreach (var board in unassignedBoards)
            {
                var camera = m_ViewModel.SelectedVideoServer.GetCameraFromAvailableCameras(board.Id);
                if (camera != null)
                    cameras.Add(camera);
            }
            // The built list replaces the server's available cameras, and the view model is then
            // told that list changed.
            m_ViewModel.SelectedVideoServer.SetAvailableCameras(cameras);
            m_ViewModel.NotifyAvailableCamerasListChanged();
        }

        public void Unsubscribe()
        {
            // Any running live source is stopped and disposed first, because the panel's stop
            // event is detached below.
            StopVideo();
            if (m_Login != null)
            {
                // Removes exactly the handlers Subscribe adds, under the same null checks; the two
                // lists must be kept in step, or a handler stays attached.
                m_Login.LoginServer -= m_Controller.OnLoginServer;
                m_Login.LogoutServer -= m_Controller.OnLogoutServer;
                m_Login.LoginServerChanged -= m_Controller.OnLoginInfoChanged;
                m_Login.AuthenticateChanged -= m_Controller.OnLoginInfoChanged;
                m_Login.VideoServerWeb -= OnVideoServerWeb;
            }
            if (m_TimeSync != null)
            {
                m_TimeSync.GetCameraTime -= m_Controller.OnGetCameraTime;
                m_TimeSync.SetCameraTime -= m_Controller.OnSetCameraTime;
            }
            m_CameraPicker.CameraAdded -= m_Controller.OnCameraAdded;
            m_CameraPicker.CameraDeleted -= m_Controller.OnCameraDeleted;
            m_CameraPicker.AvailableCameraSelected -= m_Controller.OnAvailableCameraSelected;
            m_CameraPicker.CamerasInUseCameraSelected -= m_Controller.OnCamerasInUseCameraSelected;
            m_CameraPicker.GetCamerasFromServer -= m_Controller.OnGetCamerasFromServer;
            m_ControlpointSettings.UniLockCameraNameChanged -= m_Controller.OnUniLockCameraNameChanged;
            m_ControlpointSettings.MoveToChoosenControlpoint -= m_Controller.OnMoveToChoosenControlpoint;
            m_ControlpointSettings.MoveFromChoosenControlpoint -= m_Controller.OnMoveFromChoosenControlpoint;
            m_ControlpointSettings.AvailableControlPointsSelected -= m_Controller.OnAvailableControlpointSelected;
            m_ControlpointSettings.ChoosenControlPointsSelected -= m_Controller.OnChoosenControlpointSelected;
            m_ControlpointSettings.ShowVideoViewerForm -= m_Controller.OnShowVideoViewerForm;
            m_ControlpointSettings.JumpToControlpoint -= OnJumpToControlpoint;
            m_ControlpointSettings.PlayVideoStream -= PlayVideo;
            m_ControlpointSettings.StopVideoStream -= StopVideo;
        }

        private void Subscribe()
        {
            if (m_Login != null)
            {
                m_Login.LoginServer += m_Controller.OnLoginServer;
                m_Login.LogoutServer += m_Controller.OnLogoutServer;
                // A change to the server data and a change to the authentication choice both go to
                // the same controller handler.
                m_Login.LoginServerChanged += m_Controller.OnLoginInfoChanged;
                m_Login.AuthenticateChanged += m_Controller.OnLoginInfoChanged;
                m_Login.VideoServerWeb += OnVideoServerWeb;
            }
            if (m_TimeSync != null)
            {
                m_TimeSync.GetCameraTime += m_Controller.OnGetCameraTime;
                m_TimeSync.SetCameraTime += m_Controller.OnSetCameraTime;
            }
            m_CameraPicker.CameraAdded += m_Controller.OnCameraAdded;
            m_CameraPicker.CameraDeleted += m_Controller.OnCameraDeleted;
            m_CameraPicker.AvailableCameraSelected += m_Controller.OnAvailableCameraSelected;
            m_CameraPicker.CamerasInUseCameraSelected += m_Controller.OnCamerasInUseCameraSelected;
            m_CameraPicker.GetCamerasFromServer += m_Controller.OnGetCamerasFromServer;
            m_ControlpointSettings.UniLockCameraNameChanged += m_Controller.OnUniLockCameraNameChanged;
            m_ControlpointSettings.MoveToChoosenControlpoint += m_Controller.OnMoveToChoosenControlpoint;
            m_ControlpointSettings.MoveFromChoosenControlpoint += m_Controller.OnMoveFromChoosenControlpoint;
            m_ControlpointSettings.AvailableControlPointsSelected += m_Controller.OnAvailableControlpointSelected;
            m_ControlpointSettings.ChoosenControlPointsSelected += m_Controller.OnChoosenControlpointSelected;
            m_ControlpointSettings.ShowVideoViewerForm += m_Controller.OnShowVideoViewerForm;
            // The jump and the play and stop events are handled here rather than by the
            // controller, because the view owns the live source and re-raises the jump as its own
            // event.
            m_ControlpointSettings.JumpToControlpoint += OnJumpToControlpoint;
            m_ControlpointSettings.PlayVideoStream += PlayVideo;
            m_ControlpointSettings.StopVideoStream += StopVideo;
        }

        private void OnJumpToControlpoint(Control control, UniLockObjectType objectType)
        {
            JumpToControlPoint?.Invoke(control, objectType);
        }

        private void OnVideoServerWeb(string url)
        {
            try
            {
                Process.Start(url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? url : "http://" + url);
            }
            catch (Exception e)
            {
                // A failure to open the page is only traced; the user sees no message.
                SyvotoTrace.Tracer.TraceError("VideoServerView::OnVideoServerWeb  {0}  {1}", url, e.Message);
            }
        }

        /// <summary>
        /// Plays the selected camera's live video in the control point panel's viewer.
        /// </summary>
        private void PlayVideo(VideoViewer viewer)
        {
            // With no view model, no view info or no selected camera, the method returns before
            // StopVideo, so any running video keeps running.
            var camera = m_ViewModel != null && m_ViewModel.SelectedVideoServerViewInfo != null ? m_ViewModel.SelectedVideoServerViewInfo.SelectedCamera : null;
            if (camera == null)
                return;

            // The previous source is stopped and disposed first, so at most one live source runs
            // at a time.
            StopVideo();
            // Milestone cameras use the Milestone source. Every other maker uses the Onvif source,
            // which also gets the shared service client's data connection.
            m_LiveSource = m_Manufacturer == VideoManufacturer.Milestone
                ? new VideoSourceLiveMilestone(camera)
                : new VideoSourceLiveOnvif(ULServiceClient.UniqueInstance.Data, camera);
            viewer.Source = m_LiveSource;
            m_LiveSource.PlayForward();
            // VideoRunning is set only after playback has been started.
            m_ViewModel.VideoRunning = true;
        }

        private void StopVideo()
        {
            // Does nothing when no source is running, so it can be called any number of times.
            if (m_LiveSource == null)
                return;

            m_LiveSource.PlayStop();
            m_LiveSource.Dispose();
            m_LiveSource = null;
            if (m_ViewModel != null)
                m_ViewModel.VideoRunning = false;
        }

        /// <summary>
        /// Reads m_ViewModel without a null check, so it is used only after an observer method has
        /// stored a view model.
        /// </summary>
        private IVideoServerViewInfo ViewInfo => m_ViewModel.SelectedVideoServerViewInfo;

        private void PopulateControlpoints(bool selectFirstItemInAvailableList)
        {
            // Wraps the view model and the selected view info as the panel's data. The flag asks
            // the panel to select the first available control point; only OnUpdateAll passes true.
            m_ControlpointSettings.Populate(new VideoServerControlPointViewData(m_ViewModel, ViewInfo), selectFirstItemInAvailableList);
        }

        #region IVideoServerViewModelObserver

        public void OnUpdateAll(IVideoServerViewModel viewModel)
        {
            // The view model is stored even when the selected server is not valid, so later calls
            // can use it, but in that case no part is refreshed.
            m_ViewModel = viewModel;
            if (!viewModel.IsSelectedVideoServerValid)
                return;

            m_Login?.Populate(viewModel);
            m_TimeSync?.Populate(viewModel);
            m_CameraPicker.PopulateAll(viewModel, ViewInfo);
            PopulateControlpoints(true);
        }

        public void OnDirtyChanged(bool dirty)
        {
            // The panel gets the flag first, then the view's own DirtyChanged listeners.
            m_ControlpointSettings.OnDirtyChanged(dirty);
            DirtyChanged?.Invoke(dirty);
        }

        public void OnPlaybackDirtyChanged(bool playbackDirty)
        {
            // Playback dirtiness goes only to the panel and is not raised as DirtyChanged.
            m_ControlpointSettings.OnPlaybackDirtyChanged(playbackDirty);
        }

        public void OnLoginVideoServerChanged(IVideoServerViewModel viewModel)
        {
            // Unlike OnUpdateAll, there is no validity check here, the time part is not refreshed,
            // and no first control point is selected.
            m_ViewModel = viewModel;
            m_Login?.Populate(viewModel);
            m_CameraPicker.PopulateAll(viewModel, ViewInfo);
            PopulateControlpoints(false);
        }

        public void OnCamerasInUseListChanged(IVideoServerViewModel viewModel)
        {
            m_ViewModel = viewModel;
            m_CameraPicker.PopulateCamerasInUse(viewModel, ViewInfo);
        }

        public void OnAvailableCamerasListChanged(IVideoServerViewModel viewModel)
        {
            m_ViewModel = viewModel;
            m_CameraPicker.PopulateAvailableCamerasList(viewModel, ViewInfo);
        }

        public void OnControlpointVideoSettingsChanged(IVideoServerViewModel viewModel)
        {
            m_ViewModel = viewModel;
            PopulateControlpoints(false);
        }

        public void OnAvailableCameraSelectedChanged(IVideoServerViewModel viewModel)
        {
            m_ViewModel = viewModel;
            // A selection in either list leads to the same call, which selects the camera in the
            // picker's lists from the view info.
            m_CameraPicker.SelectCameraInLists(ViewInfo);
        }

        public void OnCamerasInUseSelectedChanged(IVideoServerViewModel viewModel)
        {
            m_ViewModel = viewModel;
            m_CameraPicker.SelectCameraInLists(ViewInfo);
        }

        public void OnClearAllControls()
        {
            // Video is stopped before the parts are cleared, so no source stays running behind
            // empty controls.
            StopVideo();
            m_Login?.ClearAllControls();
            m_TimeSync?.ClearAllControls();
            m_CameraPicker.ClearAllControls();
            m_ControlpointSettings.ClearAllControls();
        }

        public void OnEnableAllControlsChanged(bool enable)
        {
            // The flag goes to each part that exists for this maker.
            m_Login?.EnableAllControls(enable);
            m_TimeSync?.EnaleAllControls(enable);
            m_CameraPicker.EnableAllControls(enable);
            m_ControlpointSettings.EnableAllControls(enable);
        }

        public void OnUpdateTimeSync(IVideoServerViewModel viewModel)
        {
            m_ViewModel = viewModel;
            // Only a non-Milestone view has the time part; a Milestone view only stores the view
            // model here.
            m_TimeSync?.Populate(viewModel);
        }

        public void OnUpdateAvailableCamerasList(IVideoServerViewModel viewModel)
        {
            m_ViewModel = viewModel;
            // Does the same refresh as OnAvailableCamerasListChanged.
            m_CameraPicker.PopulateAvailableCamerasList(viewModel, ViewInfo);
        }

        #endregion
    }
}
