/*
 * Picks a manufacturer's factory and uses it to rebuild a live video server, with its cameras,
 * from a stored dbVideoServer. GetFactory creates a new factory object on each call;
 * GetVideoServerFromdbServer gets one and uses it for the server and for every camera.
 */
using System.Linq;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.UniLockVideo.Milestone;
using Syvoto.UniLock.UniLockVideo.Onvif;

namespace Syvoto.UniLock.UniLockVideo
{
    public static class VideoSurveillanceFactory
    {
        /// <summary>
        /// The factory of the manufacturer; null for a manufacturer without one.
        /// </summary>
        public static IVideoSurveillanceFactory GetFactory(VideoManufacturer manufacturer)
        {
            // Only Milestone and Onvif have factories; every other value falls to the default and
            // yields null.
            switch (manufacturer)
            {
                case VideoManufacturer.Milestone:
                    return new VideoSurveillanceFactoryMilestone();
                case VideoManufacturer.Onvif:
                    return new VideoSurveillanceFactoryOnvif();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the live server of a stored one, with its cameras in use (the reverse of
        /// dbVideoServer.CreateVideoServer).
        /// </summary>
        public static IVideoServer GetVideoServerFromdbServer(dbVideoServer source)
        {
            // A null source and a manufacturer without a factory both end in a null result.
            var factory = source == null ? null : GetFactory(source.VideoManufacturer);
            if (factory == null)
            {
                return null;
            }

            var videoServer = factory.GetNewVideoServer(source);
            // A null camera list leaves CamerasInUse as GetNewVideoServer set it.
            if (source.CamerasInUse != null)
            {
                videoServer.CamerasInUse = source.CamerasInUse.Select(dbCamera =>
                {
                    var camera = factory.GetNewCamera(dbCamera);
                    // OID and control points are copied after creation, replacing anything
                    // GetNewCamera set.
                    camera.OID = dbCamera.OID;
                    camera.Controlpoints = dbCamera.VideoControlpoints;
                    return camera;
                }).ToList();
            }
            return videoServer;
        }
    }
}
