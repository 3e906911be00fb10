/*
 * Creates the Onvif versions of the video surveillance objects. Unlike the Milestone factory, it
 * passes the data service to both video sources. It also offers VideoServerHandler, which copies a
 * server's name onto its matching camera.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.DalvaZo;
using Syvoto.UniLock.DalvaZo.Onvif;

namespace Syvoto.UniLock.UniLockVideo.Onvif
{
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once ClassNeverInstantiated.Global
    public class VideoSurveillanceFactoryOnvif : IVideoSurveillanceFactory
    {
        public IVideoSourceRecording GetVideoSourceRecording(IDataService dataProvider, IVideoCamera camera)
        {
            return new VideoSourceRecordingOnvif(dataProvider, camera);
        }

        public IVideoSourceLive GetVideoSourceLive(IDataService dataProvider, IVideoCamera camera)
        {
            return new VideoSourceLiveOnvif(dataProvider, camera);
        }


        public IVideoServer GetNewVideoServer(dbVideoServer source = null)
        {
            return new VideoServerOnvif(source);
        }

        public IVideoServer VideoServerHandler(IVideoServer videoServer)
        { 
            // Single throws InvalidOperationException unless exactly one camera in use has an OID
            // equal to the server's OID. For example, an empty list or two matching cameras both
            // throw. When there is one match, that camera's UniLockName is set to the server's
            // ObjectName, and the same server instance is returned.
            videoServer.CamerasInUse.Single(n => n.OID == videoServer.OID).UniLockName = videoServer.ObjectName;
            return videoServer;
        }

        public IVideoCamera GetNewCamera(string manufacturerId, string originalName, string unilockName, long videoServerOid)
        {
            // The server id is set on the new camera through an object initializer, after
            // construction.
            VideoCameraOnvif camera = new VideoCameraOnvif(manufacturerId, originalName, unilockName)
            {
                ServerOID = videoServerOid
            };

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
            return new ExternalComponentVerifierOnvif();
        }

        public UniLockObjectType GetExternalComponentSetupPanel()
        {
            return UniLockObjectType.ExternalComponentOnvif;
        }

        public IVideoServerLogin GetNewLogin(string username, string password, string serverAddress, string serverPort)
        {
            // Only the address and credentials are used to build the Onvif login; serverPort is
            // not passed on.
            return new VideoServerLoginOnvif(serverAddress, username, password);
        }
    }
}
