using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.DalvaZo.Onvif
{
    /// <summary>
    /// ONVIF cameras are contacted directly, so this connection holds no session: every member
    /// reports success and does nothing.
    /// </summary>
    public class VideoServerConnectionOnvif : IVideoServerConnection
    {
        #region Variable Declarations

        private readonly IVideoServer m_VideoServer;

        #endregion Variable Declarations

        #region Construction and Initialization

        public VideoServerConnectionOnvif(IVideoServer videoServer)
        {
            m_VideoServer = videoServer;
        }

        #endregion Construction and Initialization

        #region Implementation of IVideoServerConnection

        /// <summary>
        ///     Gets a value indicating whether this connection is connected.
        /// </summary>
        /// <value>
        ///     <c>true</c> if connected; otherwise, <c>false</c>.
        /// </value>
        public bool Connected
        {
            get
            {
                // Always true, because there is no server session to lose.
                return true;
            }
        }

        /// <summary>
        ///     Logins this instance.
        /// </summary>
        /// <returns></returns>
        public LoginStatus Login()
        {
            // Login always succeeds here; real credential checks happen per camera in
            // VideoCameraOnvif.ValidateLoginInformation.
            return LoginStatus.Success;
        }

        /// <summary>
        ///     Logouts this instance.
        /// </summary>
        public void Logout()
        {
            return;
        }

        /// <summary>
        ///     Gets the available cameras from server.
        /// </summary>
        /// <returns></returns>
        public bool GetAvailableCamerasFromServer()
        {
            // No camera list is fetched; always reports success.
            return true;
        }

        #endregion Implementation of IVideoServerConnection
    }
}
