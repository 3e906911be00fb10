/*
 * Presents one ONVIF device as a video server. Its login details come from the constructor
 * arguments or from a stored server record. Each device request rebuilds the device service
 * address from LoginInfo.ServerAddress and reads the camera clock without credentials. The
 * difference between that clock and the local clock goes with the user name and password on each
 * credentialed channel. GetVideoProfile finds the media service through the device's service list
 * and picks the first profile that has an encoder resolution. The live and recording setup methods
 * read frame size and rate from that profile and turn exceptions into result codes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.VideoSurveillance.Onvif.DeviceManagement;
using Media = Syvoto.VideoSurveillance.Onvif.Media;
using DateTime = System.DateTime;

namespace Syvoto.UniLock.DalvaZo.Onvif
{
    /// <summary>
    /// One ONVIF device seen as a video server. Every call goes straight to the device's own
    /// services (device, media, search, replay), found through its device service.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(VideoCameraOnvif))]
    [KnownType(typeof(VideoServerLoginOnvif))]
    [KnownType(typeof(SortedList<string, IVideoCamera>))]
    public class VideoServerOnvif : VideoServerBase, IVideoServerOnvif, IVideoServer, IVideoServerConnection, IdbBaseTypeDOM,
        ICloneable, IEquatable<IVideoServer>, IObjectId, IdbBaseTypeName
    {
        #region Construction and Initialization

        /// <summary>
        /// The other constructors chain here through this(), so Init runs before they set
        /// LoginInfo, the name or the stored fields.
        /// </summary>
        public VideoServerOnvif()
        {
            Init();
        }

        public VideoServerOnvif(IVideoServerLogin loginInfo, string name) : this()
        {
            LoginInfo = loginInfo;
            ObjectName = name;
        }

        /// <summary>
        /// A null source gives a server with empty login fields.
        /// </summary>
        public VideoServerOnvif(dbVideoServer source) : this()
        {
            if (source == null)
            {
                LoginInfo = new VideoServerLoginOnvif(string.Empty, string.Empty, string.Empty);
            }
            else
            {
                CreatedTime = source.CreatedTime;
                UpdatedTime = source.UpdatedTime;
                OID = source.OID;
                ObjectName = source.ObjectName;
                Note = source.Note;
                // The stored record's address, user name and password become a fresh login object;
                // its other fields are copied as stored.
                LoginInfo = new VideoServerLoginOnvif(source.ServerAddress, source.Username, source.Password);
            }
        }

        /// <summary>
        /// base.Init runs first, so the Onvif manufacturer and the connection set here stand over
        /// anything the base sets.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Manufacturer = VideoManufacturer.Onvif;

            m_ServerConnection = new VideoServerConnectionOnvif(this);
        }

        /// <summary>
        /// The ONVIF view of a server; null when it is not an ONVIF server.
        /// </summary>
        public static IVideoServerOnvif Get(IVideoServer videoServer)
        {
            return videoServer as IVideoServerOnvif;
        }

        #endregion Construction and Initialization

        #region IVideoServerOnvif

        private string DeviceServiceAddress
        {
            // Nothing is cached: a changed LoginInfo.ServerAddress takes effect on the next call.
            // LoginInfo must not be null.
            get { return HandlerOnvif.GetDeviceServiceAddress(HandlerOnvif.GetHttpAddress(LoginInfo.ServerAddress)); }
        }

        /// <summary>
        /// True when a device answers at the address. The clock may be read without credentials.
        /// </summary>
        public bool ValidateServerAddress()
        {
            // This never returns false. An unreachable or failing device surfaces as the exception
            // from the clock read.
            GetCameraUTCTime();
            return true;
        }

        /// <summary>
        /// True when the device accepts the user name and password.
        /// </summary>
        public bool ValidateLoginCredentials()
        {
            // Two requests reach the device: the clock read inside GetCameraTimeOffset, then
            // GetDeviceInformation. Rejected credentials surface as an exception, not as false.
            var channel = HandlerOnvif<Device>.GetChannelWithCredentials(DeviceServiceAddress, LoginInfo.Username, LoginInfo.Password, GetCameraTimeOffset());
            channel.GetDeviceInformation(new GetDeviceInformationRequest());
            return true;
        }

        public DateTime GetCameraUTCTime()
        {
            var channel = HandlerOnvif<Device>.GetChannelWithoutCredentials(DeviceServiceAddress, HandlerOnvif.CHANNEL_TIMEOUT);
            // Only whole seconds are kept. A reply without a UTC time throws a
            // NullReferenceException here.
            var utc = channel.GetSystemDateAndTime(new GetSystemDateAndTimeRequest()).SystemDateAndTime.UTCDateTime;
            return new DateTime(utc.Date.Year, utc.Date.Month, utc.Date.Day, utc.Time.Hour, utc.Time.Minute, utc.Time.Second, DateTimeKind.Utc);
        }

        public TimeSpan GetCameraTimeOffset()
        {
            // The offset is positive when the camera is ahead: camera 12:00:05 against local
            // 12:00:00 gives +5 s. The round trip of the clock request is included in it.
            return GetCameraUTCTime() - DateTime.UtcNow;
        }

        /// <summary>
        /// The address of the device's service of the given contract type, matched on the
        /// contract's namespace among the services the device lists.
        /// </summary>
        public bool GetServiceAddress(out string serviceAddress, Type serviceType)
        {
            serviceAddress = null;
            // A type without ServiceContractAttribute returns false before any request is sent.
            var contract = (ServiceContractAttribute)Attribute.GetCustomAttribute(serviceType, typeof(ServiceContractAttribute));
            if (contract == null)
            {
                return false;
            }

            var channel = HandlerOnvif<Device>.GetChannelWithCredentials(DeviceServiceAddress, LoginInfo.Username, LoginInfo.Password, GetCameraTimeOffset());
            // A null service list counts as empty, which ends in false below.
            var services = channel.GetServices(new GetServicesRequest(false)).Service ?? new Service[0];
            // Namespaces are compared exactly, with case. When several services share a namespace,
            // only the first is used.
            var service = services.FirstOrDefault(s => s.Namespace == contract.Namespace);
            // A listed service with an empty address counts the same as a missing one.
            if (service == null || string.IsNullOrEmpty(service.XAddr))
            {
                return false;
            }

            serviceAddress = service.XAddr;
            return true;
        }

        /// <summary>
        /// Reads the first media profile with a video encoder and asks the device for its stream
        /// URI over the given transport protocol.
        /// </summary>
        public VideoSourceCommunicationResult GetVideoSetupLive(string protocol, ref bool useRtpMulticast, out Size frameSize, out float frameRate, out string liveUri, out TimeSpan cameraTimeOffset)
        {
            frameSize = Size.Empty;
            frameRate = 0;
            liveUri = string.Empty;
            cameraTimeOffset = TimeSpan.Zero;

            try
            {
                Media.Media media;
                Media.Profile profile;
                // No media service gives OnvifNoValidServiceAddress. No usable profile gives
                // OnvifProfileSException. cameraTimeOffset is already filled in either case.
                var result = GetVideoProfile(out media, out profile, out cameraTimeOffset, VideoSourceCommunicationResult.OnvifProfileSException);
                if (result != VideoSourceCommunicationResult.Ok)
                {
                    return result;
                }

                frameSize = new Size(profile.VideoEncoderConfiguration.Resolution.Width, profile.VideoEncoderConfiguration.Resolution.Height);
                // A profile without rate control reports a frame rate of 0.
                frameRate = profile.VideoEncoderConfiguration.RateControl != null ? profile.VideoEncoderConfiguration.RateControl.FrameRateLimit : 0;

                // useRtpMulticast is read here but never changed, although it is passed by ref.
                // Enum.Parse is case-sensitive. An unknown protocol name throws, and the general
                // catch below reports it as OnvifProfileSException.
                var setup = new Media.StreamSetup
                {
                    Stream = useRtpMulticast ? Media.StreamType.RTPMulticast : Media.StreamType.RTPUnicast,
                    Transport = new Media.Transport { Protocol = (Media.TransportProtocol)Enum.Parse(typeof(Media.TransportProtocol), protocol) }
                };
                // The profile token selects which of the device's profiles the URI is for.
                liveUri = media.GetStreamUri(new Media.GetStreamUriRequest(setup, profile.token)).MediaUri.Uri;
                return VideoSourceCommunicationResult.Ok;
            }
            catch (TimeoutException exception)
            {
                // Timeouts get their own result. frameSize and frameRate may already hold the
                // profile's values when a later step fails.
                SyvotoTrace.Tracer.TraceError("VideoServerOnvif::GetVideoSetupLive  '{0}'  TimeoutException  {1}", LoginInfo.ServerAddress, exception.ToString());
                return VideoSourceCommunicationResult.OnvifTimeoutException;
            }
            catch (Exception exception)
            {
                // Every other failure, such as a fault from the device or a bad protocol name, is
                // reported as OnvifProfileSException.
                SyvotoTrace.Tracer.TraceError("VideoServerOnvif::GetVideoSetupLive  '{0}'  Exception  {1}", LoginInfo.ServerAddress, exception.ToString());
                return VideoSourceCommunicationResult.OnvifProfileSException;
            }
        }

        /// <summary>
        /// The frame size and rate of the device's first video profile, which its recordings use.
        /// </summary>
        public VideoSourceCommunicationResult GetVideoSetupRecording(out Size frameSize, out float frameRate)
        {
            frameSize = Size.Empty;
            frameRate = 0;

            try
            {
                Media.Media media;
                Media.Profile profile;
                TimeSpan cameraTimeOffset;
                // Profiles are chosen the same way as for live video. A missing profile and
                // general failures both report OnvifProfileGException.
                var result = GetVideoProfile(out media, out profile, out cameraTimeOffset, VideoSourceCommunicationResult.OnvifProfileGException);
                if (result == VideoSourceCommunicationResult.Ok)
                {
                    frameSize = new Size(profile.VideoEncoderConfiguration.Resolution.Width, profile.VideoEncoderConfiguration.Resolution.Height);
                    frameRate = profile.VideoEncoderConfiguration.RateControl != null ? profile.VideoEncoderConfiguration.RateControl.FrameRateLimit : 0;
                }
                // Result codes other than Ok pass through unchanged, with the out values left at
                // Empty and 0.
                return result;
            }
            catch (TimeoutException exception)
            {
                SyvotoTrace.Tracer.TraceError("VideoServerOnvif::GetVideoSetupRecording  '{0}'  TimeoutException  {1}", LoginInfo.ServerAddress, exception.ToString());
                return VideoSourceCommunicationResult.OnvifTimeoutException;
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("VideoServerOnvif::GetVideoSetupRecording  '{0}'  Exception  {1}", LoginInfo.ServerAddress, exception.ToString());
                return VideoSourceCommunicationResult.OnvifProfileGException;
            }
        }

        /// <summary>
        /// noProfile is the result when the device has no video profile.
        /// </summary>
        private VideoSourceCommunicationResult GetVideoProfile(out Media.Media media, out Media.Profile profile, out TimeSpan cameraTimeOffset, VideoSourceCommunicationResult noProfile)
        {
            media = null;
            profile = null;
            // The clock is read first, so a device without a media service still gets a clock
            // request. GetServiceAddress reads the clock a second time.
            cameraTimeOffset = GetCameraTimeOffset();

            string mediaAddress;
            if (!GetServiceAddress(out mediaAddress, typeof(Media.Media)))
            {
                return VideoSourceCommunicationResult.OnvifNoValidServiceAddress;
            }

            // The media channel reuses the offset read above rather than reading the clock again.
            media = HandlerOnvif<Media.Media>.GetChannelWithCredentials(mediaAddress, LoginInfo.Username, LoginInfo.Password, cameraTimeOffset);
            // A null profile list counts as empty and leads to the noProfile result.
            var profiles = media.GetProfiles(new Media.GetProfilesRequest()).Profiles ?? new Media.Profile[0];
            // The filter guarantees that callers can read Resolution.Width and Height without null
            // checks. RateControl may still be null.
            profile = profiles.FirstOrDefault(p => p.VideoEncoderConfiguration != null && p.VideoEncoderConfiguration.Resolution != null);
            return profile == null ? noProfile : VideoSourceCommunicationResult.Ok;
        }

        #endregion IVideoServerOnvif
    }
}
