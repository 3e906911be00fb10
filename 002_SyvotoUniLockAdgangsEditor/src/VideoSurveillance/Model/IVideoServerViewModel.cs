/*
 * Declares the contract between the video server editor's state and its views.
 * IVideoServerViewModel holds the server being edited, its selection state and the control points.
 * IVideoServerViewModelUpdated lists the change events, and IVideoServerViewModelObserver lists
 * one handler per change. Views register through Subscribe and leave through Unsubscribe.
 * VideoServerController first writes the model (Dirty, VideoRunning or the view info) and then
 * calls the matching Notify method, so the views learn of the change.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model
{
    /// <summary>
    /// The video server being edited, its last loaded or saved copy for undo, and the control
    /// points it can be tied to. Observers follow its changes through Subscribe.
    /// </summary>
    public interface IVideoServerViewModel
    {
        /// <summary>
        /// Unsaved-changes flag. VideoServerController writes it only through its SetDirty helper,
        /// which calls NotifyDirtyChanged right after the write.
        /// </summary>
        bool Dirty { get; set; }

        bool PlaybackDirty { get; set; }

        /// <summary>
        /// VideoServerController clears this on logout, together with both login status flags in
        /// the view info.
        /// </summary>
        bool VideoRunning { get; set; }

        IVideoSurveillanceFactory Factory { get; }

        /// <summary>
        /// VideoServerController checks this guard before login, logout, fetching cameras, and
        /// editing the note, name or login info.
        /// </summary>
        bool IsSelectedVideoServerValid { get; }

        IVideoServer SelectedVideoServer { get; set; }

        IVideoServer SelectedVideoServerCopy { get; }

        /// <summary>
        /// Selection and login state that the controller writes directly: the active camera list,
        /// the selected camera and its ManufacturID, the selected control point OIDs, and the
        /// address and credential status flags.
        /// </summary>
        IVideoServerViewInfo SelectedVideoServerViewInfo { get; }

        /// <summary>
        /// Pairs of control point OID and name.
        /// </summary>
        IEnumerable<KeyValuePair<long, string>> AvailableControlpoints { get; }

        void CreateNewVideoServer(IVideoServer videoServer);

        /// <summary>
        /// The controller logs out of the server before calling this and clears Dirty afterwards,
        /// whatever the result.
        /// </summary>
        UniLockDBResult DeleteVideoServer();

        void ClearAllControls();

        void EnableAllControls(bool enable);

        UniLockDBResult SaveVideoServer(string serverName);

        bool LoadAvailableControlpoints();

        /// <summary>
        /// Looked up by OID when the controller ties a control point to the selected camera.
        /// </summary>
        string GetControlpointName(long controlpointOid);

        void CloneVideoServerAndUpdate(IVideoServer videoServer);

        void OnUndo();

        void Subscribe(IVideoServerViewModelObserver observer);

        void Unsubscribe(IVideoServerViewModelObserver observer);

        /// <summary>
        /// Each Notify method announces one kind of change to the subscribed views; callers invoke
        /// it after updating the model.
        /// </summary>
        void NotifyDirtyChanged();

        void NotifyPlaybackDirtyChanged();

        void NotifyUpdateAll();

        void NotifyUpdateTimeSync();

        void NotifyUpdateAvailableCamerasList();

        void NotifyLoginChanged();

        void NotifyAvailableCameraSelected();

        void NotifyCamerasInUseCameraSelected();

        void NotifyCamerasInUseChanged();

        void NotifyAvailableCamerasListChanged();

        void NotifyControlpointVideoSettingsChanged();
    }

    /// <summary>
    /// The changes of a video server view model that its views follow.
    /// </summary>
    public interface IVideoServerViewModelUpdated
    {
        /// <summary>
        /// DirtyChanged, PlaybackDirtyChanged and EnableAllControlsChanged carry the new flag;
        /// ClearAllControlsChanged carries nothing, and the rest carry the view model.
        /// </summary>
        event Action<bool> DirtyChanged;
        event Action<bool> PlaybackDirtyChanged;
        event Action<bool> EnableAllControlsChanged;
        event Action ClearAllControlsChanged;
        event Action<IVideoServerViewModel> UpdateAll;
        event Action<IVideoServerViewModel> UpdateTimeSync;
        event Action<IVideoServerViewModel> UpdateAvailableCamerasList;
        event Action<IVideoServerViewModel> LoginVideoServerChanged;
        event Action<IVideoServerViewModel> CamerasInUseChanged;
        event Action<IVideoServerViewModel> AvailableCamerasListChanged;
        event Action<IVideoServerViewModel> ControlpointVideoSettingsChanged;
        event Action<IVideoServerViewModel> AvailableCameraSelectedChanged;
        event Action<IVideoServerViewModel> CamerasInUseSelectedChanged;
    }

    /// <summary>
    /// A view that follows a video server view model; Subscribe ties each handler to its change.
    /// </summary>
    public interface IVideoServerViewModelObserver
    {
        void OnUpdateAll(IVideoServerViewModel viewModel);
        void OnDirtyChanged(bool dirty);
        void OnPlaybackDirtyChanged(bool playbackDirty);
        void OnLoginVideoServerChanged(IVideoServerViewModel viewModel);
        void OnCamerasInUseListChanged(IVideoServerViewModel viewModel);
        void OnAvailableCamerasListChanged(IVideoServerViewModel viewModel);
        void OnControlpointVideoSettingsChanged(IVideoServerViewModel viewModel);
        void OnAvailableCameraSelectedChanged(IVideoServerViewModel viewModel);
        void OnCamerasInUseSelectedChanged(IVideoServerViewModel viewModel);
        void OnClearAllControls();
        void OnEnableAllControlsChanged(bool enable);
        void OnUpdateTimeSync(IVideoServerViewModel viewModel);
        void OnUpdateAvailableCamerasList(IVideoServerViewModel viewModel);
    }
}
