/*
 * Manages the Milestone SDK session for one video server: it builds the server URI from the login
 * info, registers credentials chosen by the authentication type, logs in and out, and walks the
 * SDK configuration tree to collect cameras. EnvironmentMilestone.Initialize runs before the SDK
 * calls and returns at once after its first success. The session lives in the static SDK
 * environment, so Logout and every failed Login clear all registered servers, not only this one.
 * Cameras can be fetched only while Connected reports true.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Net;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using VideoOS.Platform;
using VideoOS.Platform.SDK.Media;
using VideoOS.Platform.SDK.PlaybackAPI;
using VideoOS.Platform.SDK.Platform;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;
using VideoOS.Platform.Login;

#endregion Using Directives

namespace Syvoto.UniLock.DalvaZo.Milestone
{
    internal class VideoServerConnectionMilestone : IVideoServerConnection
    {
        #region Fields

        /// <summary>
        /// The server whose LoginInfo supplies address, port, credentials and authentication type;
        /// the connection never replaces it.
        /// </summary>
        private readonly IVideoServer m_VideoServer;
        /// <summary>
        /// Rebuilt from scratch on each camera fetch, so earlier results are dropped.
        /// </summary>
        private List<IVideoCamera> m_CameraList;

        #endregion Fields

        #region Constructor/Destructors

        public VideoServerConnectionMilestone(IVideoServer videoServer)
        {
            m_VideoServer = videoServer;
        }

        #endregion Constructor/Destructors

        #region Methods

        public bool Connected
        {
            get
            {
                try
                {
                    // Without an address and port there is no URI to ask about, so the check stops
                    // here; a null LoginInfo throws instead and ends as false.
                    if (string.IsNullOrEmpty(m_VideoServer.LoginInfo.ServerAddress) || string.IsNullOrEmpty(m_VideoServer.LoginInfo.ServerPort))
                        return false;

                    if (EnvironmentMilestone.Initialize())
                    {
                        return VideoOS.Platform.SDK.Environment.IsLoggedIn(GetURIAddress());
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("VideoServerConnectionMilestone::Connected  Exception  {0}", ex.ToString());
                }

                return false;
            }
        }

        public LoginStatus Login()
        {
            LoginStatus returnValue;
            // The URI is built before the try block, so a malformed address or port throws to the
            // caller instead of becoming a status.
            var url = GetURIAddress();
            try
            {
                if (EnvironmentMilestone.Initialize())
                {
                    // The cast requires VideoServerLoginMilestone; any other login type throws and
                    // is reported as UnknownError. The value No, the login constructor's default,
                    // matches no case, so Login is called without a server having been added here.
                    switch (((VideoServerLoginMilestone)m_VideoServer.LoginInfo).AuthenticateType)
                    {
                        case WindowsAuthenticate.ADFS:
                            var credentialsADFS = Util.BuildCredentialCache(url, m_VideoServer.LoginInfo.Username, m_VideoServer.LoginInfo.Password, AuthenticationType(((VideoServerLoginMilestone)m_VideoServer.LoginInfo).AuthenticateType));
                            VideoOS.Platform.SDK.Environment.AddServer(url, credentialsADFS);
                            break;

                        case WindowsAuthenticate.Userbased:
                            NetworkCredential networkCredential = new NetworkCredential(m_VideoServer.LoginInfo.Username, m_VideoServer.LoginInfo.Password);
                            VideoOS.Platform.SDK.Environment.AddServer(url, networkCredential);

                            break;

                        case WindowsAuthenticate.Yes:
                            VideoOS.Platform.SDK.Environment.AddServer(url, CredentialCache.DefaultNetworkCredentials);
                            break;
                    }

                    // Success is assumed once Login returns; failures arrive only as exceptions,
                    // mapped below after all servers are removed so no half-registered server
                    // stays behind.
                    VideoOS.Platform.SDK.Environment.Login(url);

                    returnValue = LoginStatus.LoggedIn;
                }
                else
                {
                    VideoOS.Platform.SDK.Environment.RemoveAllServers();
                    returnValue = LoginStatus.NotInitialized;
                }
            }
            catch (ServerNotFoundMIPException ex)
            {
                VideoOS.Platform.SDK.Environment.RemoveAllServers();
                returnValue = LoginStatus.NotInitialized;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("ServerNotFoundMIPException  {0}", false, 2, ex.ToString()));
            }
            catch (InvalidCredentialsMIPException ex)
            {
                VideoOS.Platform.SDK.Environment.RemoveAllServers();
                returnValue = LoginStatus.InvalidCredentials;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("InvalidCredentialsMIPException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                VideoOS.Platform.SDK.Environment.RemoveAllServers();
                returnValue = LoginStatus.UnknownError;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }


            return returnValue;
        }

        public void Logout()
        {
            try
            {
                // Connected also initializes the environment, and when it is false no SDK logout
                // or server removal happens.
                if (Connected)
                {
                    VideoOS.Platform.SDK.Environment.Logout();
                    VideoOS.Platform.SDK.Environment.RemoveAllServers();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
        }

        public bool GetAvailableCamerasFromServer()
        {
            bool returnValue = false;
            try
            {
                m_CameraList = new List<IVideoCamera>();
                // When not connected the list stays empty, is not passed to the server, and false
                // is returned.
                if (Connected)
                {
                    FillCameraList(Configuration.Instance.GetItemsByKind(Kind.Camera));
                    m_VideoServer.SetAvailableCameras(m_CameraList);
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return returnValue;
        }

        private Uri GetURIAddress()
        {
            Uri url;

            if (m_VideoServer.LoginInfo.ServerAddress.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                m_VideoServer.LoginInfo.ServerAddress.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                url = new Uri(string.Format("{0}:{1}/", m_VideoServer.LoginInfo.ServerAddress, m_VideoServer.LoginInfo.ServerPort));
            else
                url = new Uri(string.Format("{0}:{1}/", m_VideoServer.LoginInfo.ServerAddress.Insert(0, "http://"), m_VideoServer.LoginInfo.ServerPort));

            return url;
        }

        private void FillCameraList(IEnumerable<VideoOS.Platform.Item> items)
        {
            if (items != null)
            {
                foreach (VideoOS.Platform.Item item in items)
                {
                    // Only non-folder camera items become cameras, with the object ID as
                    // manufacturer ID and the item name as both names. Servers, folders and camera
                    // items that are folders are searched recursively through their children;
                    // other kinds are skipped.
                    if (item.FQID.FolderType == FolderType.No && item.FQID.Kind == Kind.Camera)
                    {
                        IVideoCamera camera = new VideoCameraMilestone(item.FQID.ObjectId.ToString(), item.Name, item.Name);
                        m_CameraList.Add(camera);
                    }
                    else if (item.FQID.Kind == Kind.Server || item.FQID.Kind == Kind.Camera || item.FQID.Kind == Kind.Folder)
                    {
                        FillCameraList(item.GetChildren());
                    }
                }
            }
        }

        /// <summary>
        /// Maps ADFS to Basic and Yes or Userbased to Negotiate; anything else gives an empty
        /// string. Login calls it only for ADFS.
        /// </summary>
        private string AuthenticationType(WindowsAuthenticate windowsAuthenticate)
        {
            var result = string.Empty;

            switch (windowsAuthenticate)
            {
                case WindowsAuthenticate.ADFS:
                    result = "Basic"; break;
                case WindowsAuthenticate.Yes:
                case WindowsAuthenticate.Userbased:
                    result = "Negotiate"; break;
            }

            return result;
        }

        #endregion Methods
    }
}
