/*
 * Extends a video server with validation of the address and credentials, queries for the camera
 * clock and its offset, service address lookup by type, and video setup for live streams and
 * recordings.
 */
using System;
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoServerOnvif : IVideoServer {
        bool ValidateServerAddress();
        bool ValidateLoginCredentials();
        DateTime GetCameraUTCTime();
        TimeSpan GetCameraTimeOffset();
        bool GetServiceAddress(out string serviceAddress, Type serviceType);
        /// <summary>
        /// Because useRtpMulticast is passed by ref, the call can both read the requested mode and
        /// change it.
        /// </summary>
        VideoSourceCommunicationResult GetVideoSetupLive(string protocol, ref bool useRtpMulticast, out Size frameSize, out float frameRate, out string liveUri, out TimeSpan cameraTimeOffset);
        VideoSourceCommunicationResult GetVideoSetupRecording(out Size frameSize, out float frameRate);
    }

}
