using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// What the video server window and its maker view ask of the video server being edited.
    /// </summary>
    interface IVideoServerController
    {
        /// <summary>
        /// Raised with the setup panel of a missing external video component.
        /// </summary>
        event Action<UniLockObjectType> ShowSetupForm;

        /// <summary>
        /// Raised with the camera to show in the video viewer window.
        /// </summary>
        event Action<IVideoCamera> ShowVideoViewerForm;

        void OnNewVideoServerSelected(long oid);
        void OnNewVideoServerAdded(IVideoServer videoServer);
        UniLockDBResult OnSaveVideoServer(string serverName);
        UniLockDBResult OnDeleteVideoServer();
        void OnUndo();
        void OnLoginServer(IVideoServerLogin loginInfo);
        void OnLogoutServer();
        void OnGetCamerasFromServer();
        void NoteChanged(string note);
        void VideoServerNameChanged(string serverName);

        // What the maker view's parts report.
        void OnLoginInfoChanged(IVideoServerLogin loginInfo);
        void OnCameraAdded(string manufacturId);
        void OnCameraDeleted(string manufacturId);
        void OnAvailableCameraSelected(string manufacturId);
        void OnCamerasInUseCameraSelected(string manufacturId);
        void OnUniLockCameraNameChanged(string cameraName);
        void OnMoveToChoosenControlpoint(long controlpointOid);
        void OnMoveFromChoosenControlpoint(long controlpointOid);
        void OnAvailableControlpointSelected(long controlpointOid);
        void OnChoosenControlpointSelected(long controlpointOid);
        void OnShowVideoViewerForm();
        void OnGetCameraTime(string manufacturId);
        void OnSetCameraTime(string manufacturId);
    }
}
