/*
 * Represents one camera on a Milestone server as a serializable data contract and connects it
 * through the server that owns it. Connecting reuses an existing server session or logs in, then
 * mirrors the outcome in the camera's Connected property; the callback overload does the same and
 * reports the status on a background task.
 */
#region Using Directives

using System;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using VideoOS.Platform;
using VideoOS.Platform.SDK.Media;
using VideoOS.Platform.SDK.PlaybackAPI;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;

#endregion Using Directives

namespace Syvoto.UniLock.DalvaZo.Milestone
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(Syvoto.UniLock.Common.Types.DataContracts.DAO.dbOIDDictionary))]
    [KnownType(typeof(VideoCameraBase))]
    public class VideoCameraMilestone : VideoCameraBase, IVideoCamera, ICloneable, IEquatable<IVideoCamera>
    {
        #region Constructor/Destructors

        public VideoCameraMilestone()
        {
            Init();
        }


        /// <summary>
        /// Chains to the parameterless constructor so Init runs before the manufacturer, IDs and
        /// names are assigned.
        /// </summary>
        public VideoCameraMilestone(string manufacturId, string originalName, string uniLockName)
            : this()
        {
            Manufacturer = VideoManufacturer.Milestone;
            ManufacturID = manufacturId;
            OriginalName = originalName;
            UniLockName = uniLockName;
        }

        #endregion Constructor/Destructors

        #region Methods


        public void GetTime(IVideoServer videoServer, string pollerPcTime)
        {
            
        }

        public void SetTime(IVideoServer videoServer, DateTime pollerPcTime)
        {
           
        }

        public LoginStatus Connect(IVideoServer videoServer)
        {
            // A server that is already connected yields LoggedIn without a second login; otherwise
            // the server's Login result is passed through unchanged.
            LoginStatus results = videoServer.Connected ? LoginStatus.LoggedIn : videoServer.Login();

            Connected = (results == LoginStatus.LoggedIn);
            return results;
        }

        public void Connect(IVideoServer videoServer, ConnectCallbackDelegate callback)
        {
            // The login itself runs synchronously on the caller's thread; only the callback moves
            // to a task, and its exceptions are traced there because nothing observes the task.
            var results = this.Connect(videoServer);

            Task.Factory.StartNew(() =>
            {
                try
                {
                    callback(this, results);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
                }
            });
        }

        public LoginStatus ValidateLoginInformation(IVideoServer videoServer)
        {
            return LoginStatus.LoggedIn;
        }

        #endregion Methods
    }
}
