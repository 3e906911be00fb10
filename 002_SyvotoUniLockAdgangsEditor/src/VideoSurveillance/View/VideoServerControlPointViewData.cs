/*
 * Builds a read-only snapshot for the control-point view from the server view model and the
 * current view selection. It copies the selected camera's names and ID, the connection and video
 * state, and the two selected control point OIDs. It then splits every available control point
 * into those the selected camera already holds and the rest.
 */
using System.Linq;

using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
  public class VideoServerControlPointViewData : IVideoServerControlPointViewData
  {
    public long SelectedChosenControlPointOid { get; private set; }
    public long SelectedAvailableControlPointOid { get; private set; }
    public string VideoServerCameraName { get; private set; }
    public string UnilockCameraName { get; private set; }
    public string SelectedCameraID { get; private set; }
    public bool VideoServerConnected { get; private set; }
    public bool VideoRunning { get; private set; }
    public bool EditUniLockName { get; private set; }

    public System.Collections.Generic.Dictionary<long, string> ChosenControlPoints { get; set; }
    public System.Collections.Generic.Dictionary<long, string> AvailableControlPoints { get; set; }
    public System.Collections.Generic.IEnumerable<IVideoCamera> AvailableCameras { get; private set; }

    public VideoServerControlPointViewData(IVideoServerViewModel videoServerData, IVideoServerViewInfo viewInfo)
    {
      // With either argument null, the object stays at defaults: both dictionaries and all strings
      // are null, OIDs are zero and flags false.
      if (videoServerData == null || viewInfo == null)
        return;

      ChosenControlPoints = new System.Collections.Generic.Dictionary<long, string>();
      AvailableControlPoints = new System.Collections.Generic.Dictionary<long, string>();

      // With no camera selected, the ID and both names become empty strings instead of null.
      SelectedCameraID = viewInfo.SelectedCamera != null ? viewInfo.SelectedCamera.ManufacturID : string.Empty;
      AvailableCameras = videoServerData.SelectedVideoServer.AvailableCameras;

      VideoServerCameraName = viewInfo.SelectedCamera != null ? viewInfo.SelectedCamera.OriginalName : string.Empty;
      UnilockCameraName = viewInfo.SelectedCamera != null ? viewInfo.SelectedCamera.UniLockName : string.Empty;

      // The UniLock name is editable only when the selected camera is among the server's cameras
      // in use.
      EditUniLockName = videoServerData.SelectedVideoServer.CamerasInUse.Contains(viewInfo.SelectedCamera);

      SelectedChosenControlPointOid = viewInfo.SelectedChoosenControlpointOID;
      SelectedAvailableControlPointOid = viewInfo.SelectedAvailableControlpointOID;
      VideoRunning = videoServerData.VideoRunning;
      VideoServerConnected = videoServerData.SelectedVideoServer.Connected;

      if (viewInfo.SelectedCamera != null)
      {
        foreach (var controlpoint in videoServerData.AvailableControlpoints)
        {
          // A camera without a Controlpoints collection sends every point to the available list.
          // For example, if points 1, 2 and 3 are available and the camera holds 2, Chosen gets
          // {2} and Available gets {1, 3}.
          if (viewInfo.SelectedCamera.Controlpoints != null && viewInfo.SelectedCamera.Controlpoints.Elements.ContainsKey(controlpoint.Key))
            ChosenControlPoints.Add(controlpoint.Key, controlpoint.Value);
          else
            AvailableControlPoints.Add(controlpoint.Key, controlpoint.Value);
        }
      }
      else
      {
        // With no camera selected, nothing counts as chosen, so every point goes to the available
        // list.
        foreach (var controlpoint in videoServerData.AvailableControlpoints)
        {
          AvailableControlPoints.Add(controlpoint.Key, controlpoint.Value);
        }
      }
    }
  }
}
