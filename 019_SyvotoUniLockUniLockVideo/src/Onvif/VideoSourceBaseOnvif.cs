/*
 * Resolves an ONVIF camera's video server from the data service and records in the inherited state
 * whether the server is usable, giving derived sources the fields that drive an RTSP player. Three
 * manual-reset events let threads wait for the player to start, pause or finish disposing.
 * OnStarted and OnDisposed are player event handlers that signal two of these events.
 * IsRtspPlayerDisposed combines the local flag with the player's own status.
 */
using System;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.DalvaZo.Onvif;
using System.Threading;

namespace Syvoto.UniLock.UniLockVideo.Onvif
{
    public abstract class VideoSourceBaseOnvif : VideoSourceBase
    {
        protected readonly IVideoServerOnvif m_VideoServer;
        protected bool m_RtspPlayerDisposed;
        protected bool m_StartingPlayback;
        protected IRtspPlayer m_RtspPlayer;
        /// <summary>
        /// Unsignaled at construction; set by OnStarted, and waited on by derived sources before
        /// they stop playback.
        /// </summary>
        protected ManualResetEvent m_WaitOnStarted;
        protected ManualResetEvent m_WaitOnPause;
        /// <summary>
        /// Starts signaled because no player exists yet, so the first start does not wait on a
        /// dispose.
        /// </summary>
        protected ManualResetEvent m_WaitOnDisposed;
        protected object m_LockObject = new object();

        protected VideoSourceBaseOnvif(IDataService dataProvider, IVideoCamera camera)
            : base(camera, VideoManufacturer.Onvif)
        {
            if (dataProvider == null)
            {
                throw new ArgumentNullException("dataProvider");
            }

            m_VideoServer = null;
            // Begins true so IsRtspPlayerDisposed reports no player until one has been started.
            m_RtspPlayerDisposed = true;
            m_WaitOnStarted = new ManualResetEvent(false);
            m_WaitOnPause = new ManualResetEvent(false);
            m_WaitOnDisposed = new ManualResetEvent(true);

            // The server is resolved only when the base constructor left the state other than
            // Unknown. Each failed check below drops the state back to Unknown, which derived
            // classes test to skip their own setup.
            if (m_State.Result != VideoSourceCommunicationResult.Unknown)
            {
                dbVideoServer dbVideoServer;
                IVideoServer videoServer = null;
                // If loading fails, videoServer stays null and is still passed to
                // VideoServerOnvif.Get.
                if (dataProvider.LoadVideoServer(camera.ServerOID, out dbVideoServer).IsOk)
                {
                    videoServer = VideoSurveillanceFactory.GetVideoServerFromdbServer(dbVideoServer);
                }
          
                m_VideoServer = VideoServerOnvif.Get(videoServer); 

                if (m_VideoServer == null)
                {
                    m_State.Set(VideoSourceCommunicationResult.Unknown);
                    SyvotoTrace.Tracer.TraceError("VideoSourceBaseOnvif::VideoSourceBaseOnvif  Camera='{0}'  m_VideoServer == null", Camera.UniLockName);
                }
                else if (m_VideoServer.LoginInfo == null)
                {
                    m_State.Set(VideoSourceCommunicationResult.Unknown);
                    SyvotoTrace.Tracer.TraceError("VideoSourceBaseOnvif::VideoSourceBaseOnvif  Camera='{0}'  m_VideoServer.LoginInfo == null", Camera.UniLockName);
                }
                else if (string.IsNullOrEmpty(m_VideoServer.LoginInfo.ServerAddress))
                {
                    m_State.Set(VideoSourceCommunicationResult.Unknown);
                    SyvotoTrace.Tracer.TraceError("VideoSourceBaseOnvif::VideoSourceBaseOnvif  Camera='{0}'  string.IsNullOrEmpty(m_VideoServer.LoginInfo.ServerAddress)", Camera.UniLockName);
                }
                else
                {
                    m_State.Set(VideoSourceCommunicationResult.Ok);
                }
            }
        }

        protected void OnStarted()
        {
            m_WaitOnStarted.Set();
            SyvotoTrace.Tracer.TraceVerbose("VideoSourceBaseOnvif::OnStarted");
        }

        protected void OnDisposed()
        {
            m_WaitOnDisposed.Set();
            SyvotoTrace.Tracer.TraceVerbose("VideoSourceBaseOnvif::OnDisposed");
        }

        protected bool IsRtspPlayerDisposed()
        {
            // The flag is checked first because it turns true as soon as a dispose is requested,
            // before the player itself has finished disposing.
            if (m_RtspPlayerDisposed || m_RtspPlayer == null)
            {
                return true;
            }

            return m_RtspPlayer.IsDisposed;
        }
    }
}
