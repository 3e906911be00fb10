using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// What the control point video settings show for the selected camera: its names, the
    /// control points chosen for it and the ones still available, and the server's state.
    /// </summary>
    public interface IVideoServerControlPointViewData
    {
        long SelectedChosenControlPointOid { get; }
        long SelectedAvailableControlPointOid { get; }
        string VideoServerCameraName { get; }
        string UnilockCameraName { get; }
        string SelectedCameraID { get; }
        bool VideoServerConnected { get; }
        bool VideoRunning { get; }
        bool EditUniLockName { get; }
        Dictionary<long, string> ChosenControlPoints { get; set; }
        Dictionary<long, string> AvailableControlPoints { get; set; }
        IEnumerable<IVideoCamera> AvailableCameras { get; }
    }
}
