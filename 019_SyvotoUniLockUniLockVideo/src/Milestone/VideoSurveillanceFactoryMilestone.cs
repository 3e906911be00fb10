/*
 * Creates the Milestone versions of the video surveillance objects. These are the recording and
 * live sources, servers, cameras, view info, the component verifier, the setup panel type and the
 * login. The IDataService argument is accepted but not passed to either video source.
 */
using VideoOS.Platform;
using VideoOS.Platform.Data;

using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.UniLockVideo.Milestone;
using Syvoto.UniLock.DalvaZo;
using Syvoto.UniLock.DalvaZo.Milestone;

namespace Syvoto.UniLock.UniLockVideo.Milestone
{
    public class VideoSurveillanceFactoryMilestone : IVideoSurveillanceFactory
    {
        public IVideoSourceRecording GetVideoSourceRecording(IDataService dataProvider, IVideoCamera camera)
        {
            return new VideoSourceRecordingMilestone(camera);
        }

        public IVideoSourceLive GetVideoSourceLive(IDataService dataProvider, IVideoCamera camera)
        {
            return new VideoSourceLiveMilestone(camera);
        }

        public IVideoServer GetNewVideoServer(dbVideoServer source = null)
        {
            return new VideoServerMilestone(source);
        }

        public IVideoCamera GetNewCamera(string manufacturerId, string originalName, string unilockName, long videoServerOid)
        {
            // The server id is set on the new camera through an object initializer, after
            // construction.
            VideoCameraMilestone camera = new VideoCameraMilestone(manufacturerId, originalName, unilockName) { ServerOID = videoServerOid };

            return camera;
        }

        public IVideoCamera GetNewCamera(dbVideoCamera videoCamera)
        {
            // Copies the stored camera's fields into the string-based overload, so both overloads
            // produce the same camera.
            return GetNewCamera(videoCamera.ManufacturerID, videoCamera.OriginalName, videoCamera.UnilockName, videoCamera.VideoServerOID);
        }

        public IVideoServerViewInfo GetViewInfo()
        {
            return new VideoServerViewInfo();
        }

        public IExternalComponentVerifier GetExternalComponentVerifier()
        {
            return new ExternalComponentVerifierMilestone();
        }

        public UniLockObjectType GetExternalComponentSetupPanel()
        {
            return UniLockObjectType.ExternalComponentMilestone;
        }

        public IVideoServerLogin GetNewLogin(string username, string password, string serverAddress, string serverPort)
        {
            // The arguments are reordered to address, port, user name and password, and Windows
            // authentication is always requested.
            return new VideoServerLoginMilestone(serverAddress,serverPort ,username, password, WindowsAuthenticate.True);
        }
    }
}
