/*
 * Describes a Milestone video server as a serializable data contract and gives it a Milestone
 * connection. Every constructor runs Init through the parameterless one, so each instance has its
 * manufacturer set and a connection object bound to itself before login data is attached, either
 * directly or copied from a database record.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

#endregion Using Directives

namespace Syvoto.UniLock.DalvaZo.Milestone
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(VideoCameraMilestone))]
    [KnownType(typeof(VideoServerLoginMilestone))]
    [KnownType(typeof(SortedList<string, IVideoCamera>))]
    [KnownType(typeof(SortedList<string, VideoCameraMilestone>))]
    public class VideoServerMilestone : VideoServerBase, IVideoServer, IVideoServerConnection, IdbBaseTypeDOM,
        ICloneable, IEquatable<IVideoServer>, IObjectId, IdbBaseTypeName
    {
        #region Constructor/Destructors

        public VideoServerMilestone()
        {
            Init();
        }

        public VideoServerMilestone(IVideoServerLogin loginInfo) : this()
        {
            LoginInfo = loginInfo;
        }

        /// <summary>
        /// A null record yields empty address, port and credentials with ADFS authentication;
        /// otherwise timestamps, OID, name and note are copied and the numeric port is converted to
        /// text for the login.
        /// </summary>
        public VideoServerMilestone(dbVideoServer source) : this()
        {
            if (source == null)
            {
                LoginInfo = new VideoServerLoginMilestone(string.Empty, string.Empty,
                    string.Empty, string.Empty, WindowsAuthenticate.ADFS);
            }
            else
            {
                CreatedTime = source.CreatedTime;
                UpdatedTime = source.UpdatedTime;
                OID = source.OID;
                ObjectName = source.ObjectName;
                Note = source.Note;
                LoginInfo = new VideoServerLoginMilestone(source.ServerAddress, source.ServerPort.ToString(),
                    source.Username, source.Password, source.AuthenticateType);
            }
        }

        #endregion Constructor/Destructors

        #region Methods

        protected override void Init()
        {
            base.Init();

            Manufacturer = VideoManufacturer.Milestone;

            // Created after base.Init and handed this server, so the connection reads whatever
            // LoginInfo is current when it connects.
            m_ServerConnection = new VideoServerConnectionMilestone(this);
        }

        #endregion Methods
    }
}
