/*
 * Models an ONVIF camera that can read and set its device clock and can check the server address
 * and login before it marks itself connected. Each operation gets the ONVIF server from the passed
 * IVideoServer through VideoServerOnvif.Get. Connect calls ValidateLoginInformation, which checks
 * the address first, then the credentials, and turns their exceptions into a LoginStatus. The
 * callback overload does the same work inside a task. SetTime and ValidateServerAddress each retry
 * once after a failure, using per-instance flags that are cleared only when the retry fails as
 * well.
 */
using System;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.VideoSurveillance.Onvif.DeviceManagement;
using DateTime = System.DateTime;

namespace Syvoto.UniLock.DalvaZo.Onvif
{
    [KnownType(typeof(dbOIDDictionary))]
    [KnownType(typeof(VideoCameraBase))]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class VideoCameraOnvif : VideoCameraBase, IVideoCamera
    {
        #region Variable Declarations

        /// <summary>
        /// Set to true while SetTime runs its single retry. If that retry fails too, the flag is
        /// cleared and a message box is shown instead of recursing again.
        /// </summary>
        private bool m_SetTimeSecondTry;
        /// <summary>
        /// Set to true while ValidateServerAddress runs its single retry. If that retry fails too,
        /// the flag is cleared and InvalidServerCredentials escapes.
        /// </summary>
        private bool m_ValidateServerAddressSecondTry;

        #endregion Variable Declarations

        #region Construction and Initialization

        public VideoCameraOnvif()
        {
            // Both constructors reach Init, because the four-argument constructor chains to this
            // one.
            Init();
        }

        public VideoCameraOnvif(string manufacturId, string originalName, string rentaLioName)
            : this()
        {
            Manufacturer = VideoManufacturer.Onvif;
            ManufacturID = manufacturId;
            OriginalName = originalName;
            UniLockName = rentaLioName;
        }

        #endregion Construction and Initialization

        #region Properties

        /// <inheritdoc cref="VideoOS.Platform.SDK.Proxy.RecorderServices.Size" />
        public VideoOS.Platform.SDK.Proxy.RecorderServices.Size FrameSize { get; private set; }

        /// <inheritdoc cref="float" />
        public float FrameRate { get; private set; }

        /// <inheritdoc cref="string" />
        public string PcTime { get; set; }

        /// <inheritdoc cref="string" />
        public string CameraTime { get; set; }

        #endregion Properties

        #region VideoCameraBase - Implementation

        /// <inheritdoc cref="VideoCameraBase.GetTime"/>
        public void GetTime(IVideoServer videoServer, string pollerPcTime)
        {
            // Both values start as "-", so a failed read shows the placeholder rather than the
            // result of an earlier call.
            CameraTime = PcTime = "-";

            try
            {
                // The camera's UTC time is shown in the PC's local time. PcTime is assigned only
                // after the camera read and formatting succeed, so on any failure both values stay
                // "-".
                var cameraTime = VideoServerOnvif.Get(videoServer).GetCameraUTCTime();
                CameraTime = FormatUtils.FormatTime_YMD_HMS(cameraTime.ToLocalTime());
                PcTime = pollerPcTime;
            }
            catch (Exception exception)
            {
                // Failures are traced and swallowed, with no retry, unlike SetTime.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));
            }
        }

        /// <inheritdoc cref="VideoCameraBase.SetTime" />
        public void SetTime(IVideoServer videoServer, DateTime pollerPcTime)
        {
            try
            {
                string serviceAddress;

                // If no Device service address is returned, nothing is sent and CameraTime keeps
                // its previous value.
                if (VideoServerOnvif.Get(videoServer).GetServiceAddress(out serviceAddress, typeof(Device)))
                {
                    // The value is converted to UTC because the request fills only UTCDateTime.
                    var systemPcTimeUniversal = pollerPcTime.ToUniversalTime();
                    var timeOffset = VideoServerOnvif.Get(videoServer).GetCameraTimeOffset();

                    var channel = HandlerOnvif<Device>.GetChannelWithCredentials(serviceAddress, videoServer.LoginInfo.Username, videoServer.LoginInfo.Password, timeOffset);

                    // The current settings are read first so that DaylightSavings and TimeZone are
                    // sent back unchanged. Only the clock changes, and DateTimeType is forced to
                    // Manual.
                    var systemDateTimeResponse = channel.GetSystemDateAndTime(new GetSystemDateAndTimeRequest());

                    // Example: a local pollerPcTime of 14:30:05.750 on a UTC+1 PC becomes 13:30:05
                    // UTC, so Hour=13, Minute=30, Second=5. Milliseconds are dropped.
                    var request = new SetSystemDateAndTimeRequest
                    {
                        DateTimeType = SetDateTimeType.Manual,
                        DaylightSavings = systemDateTimeResponse.SystemDateAndTime.DaylightSavings,
                        TimeZone = systemDateTimeResponse.SystemDateAndTime.TimeZone,
                        UTCDateTime =
                            new Syvoto.VideoSurveillance.Onvif.DeviceManagement.DateTime
                            {
                                Date = new Date { Year = systemPcTimeUniversal.Year, Month = systemPcTimeUniversal.Month, Day = systemPcTimeUniversal.Day },
                                Time = new Time { Hour = systemPcTimeUniversal.Hour, Minute = systemPcTimeUniversal.Minute, Second = systemPcTimeUniversal.Second }
                            }
                    };

                    channel.SetSystemDateAndTime(request);

                    // Read back the time set in the camera
                    systemDateTimeResponse = channel.GetSystemDateAndTime(new GetSystemDateAndTimeRequest());

                    // The rebuilt DateTime has Kind Unspecified, and ToLocalTime treats
                    // Unspecified as UTC. The camera's read-back UTC value is therefore converted
                    // to local time correctly.
                    var setUtcTime = new System.DateTime(systemDateTimeResponse.SystemDateAndTime.UTCDateTime.Date.Year,
                                                  systemDateTimeResponse.SystemDateAndTime.UTCDateTime.Date.Month,
                                                  systemDateTimeResponse.SystemDateAndTime.UTCDateTime.Date.Day,
                                                  systemDateTimeResponse.SystemDateAndTime.UTCDateTime.Time.Hour,
                                                  systemDateTimeResponse.SystemDateAndTime.UTCDateTime.Time.Minute,
                                                  systemDateTimeResponse.SystemDateAndTime.UTCDateTime.Time.Second);

                    CameraTime = FormatUtils.FormatTime_YMD_HMS(setUtcTime.ToLocalTime());
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));

                // Any failure, including on the read-back, gives at most two attempts. The first
                // failure sets the flag and recurses. A failure while the flag is set clears it
                // and reports to the user.
                if (m_SetTimeSecondTry)
                {
                    m_SetTimeSecondTry = false;
                    UMessageBox.Show("Kunne ikke indstille tiden i kameraet, kontroller evt. brugernavn og adgangskode", "RentaLio Adgangseditor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    m_SetTimeSecondTry = true;
                    SetTime(videoServer, pollerPcTime);
                }
            }
        }

        /// <inheritdoc cref="IVideoCamera.Connect" />
        public LoginStatus Connect(IVideoServer videoServer)
        {
            // Connected becomes true only for LoginStatus.Success. Every other status leaves it
            // false.
            var loginStatus = ValidateLoginInformation(videoServer);
            Connected = loginStatus == LoginStatus.Success;
            return loginStatus;
        }

        /// <inheritdoc cref="IVideoCamera.Connect" />
        public void Connect(IVideoServer videoServer, ConnectCallbackDelegate callback)
        {
            // StartNew makes this method return before validation finishes, and the callback runs
            // inside the task. Exceptions thrown by Connect or by the callback are only traced, so
            // in that case the callback may never receive a result.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    callback.Invoke(this, Connect(videoServer));
                }
                catch (Exception exception)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));
                }
            });
        }

        #endregion VideoCameraBase - Implementation

        #region Connection Handling

        #region Validating Login Information

        /// <summary>
        /// Validates the login information.
        /// </summary>
        /// <returns></returns>
        public LoginStatus ValidateLoginInformation(IVideoServer videoServer)
        {
            // The status stays Success unless one of the catch blocks below replaces it.
            var loginStatus = LoginStatus.Success;

            try
            {
                // The address is checked first. If it throws, the credentials are never checked.
                ValidateServerAddress(VideoServerOnvif.Get(videoServer));
                ValidateLoginCredentials(VideoServerOnvif.Get(videoServer));
            }
            catch (InvalidServerCredentials exception)
            {
                // The address validator converts all of its failures into this exception, which
                // maps to InvalidServerAdress.
                loginStatus = LoginStatus.InvalidServerAdress;
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("InvalidServerCredentials  {0}", false, 2, exception.ToString()));
            }
            catch (InvalidUserCredentials exception)
            {
                loginStatus = LoginStatus.InvalidLogin;
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("InvalidUserCredentials  {0}", false, 2, exception.ToString()));
            }
            catch (Exception exception)
            {
                // This catch handles exceptions that neither validator converts, such as one
                // thrown by VideoServerOnvif.Get.
                loginStatus = LoginStatus.NoInternetConnection;
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));
            }

            return loginStatus;
        }

        /// <summary>
        /// Validates the server address.
        /// </summary>
        /// <param name="videoServerOnvif">The video server onvif.</param>
        /// <exception cref="InvalidServerCredentials"></exception>
        private void ValidateServerAddress(IVideoServerOnvif videoServerOnvif)
        {
            try
            {
                // A false result is thrown inside the try, so its own catch handles it. It is
                // therefore retried exactly like an exception from the call.
                if (!videoServerOnvif.ValidateServerAddress())
                {
                    throw new InvalidServerCredentials();
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));

                if (!m_ValidateServerAddressSecondTry)
                {
                    m_ValidateServerAddressSecondTry = true;
                    // The recursive call makes the second attempt. A success there returns
                    // normally and leaves the flag set.
                    ValidateServerAddress(videoServerOnvif);
                }
                else
                {
                    m_ValidateServerAddressSecondTry = false;
                    throw new InvalidServerCredentials();
                }
            }
        }

        /// <summary>
        /// Validates the login credentials.
        /// </summary>
        /// <param name="videoServerOnvif">The video server onvif.</param>
        /// <exception cref="InvalidUserCredentials"></exception>
        private void ValidateLoginCredentials(IVideoServerOnvif videoServerOnvif)
        {
            try
            {
                if (!videoServerOnvif.ValidateLoginCredentials())
                {
                    // This exception is caught immediately below and replaced by
                    // InvalidUserCredentials. A false result and any exception from the call
                    // therefore both reach the caller as InvalidLogin.
                    throw new InvalidServerCredentials();
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));
                throw new InvalidUserCredentials();
            }
        }

        #endregion Validating Login Information

        #endregion Connection Handling
    }
}
