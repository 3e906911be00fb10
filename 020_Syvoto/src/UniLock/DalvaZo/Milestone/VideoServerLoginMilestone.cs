/*
 * Carries the address, port, credentials and authentication mode a Milestone connection uses to
 * build its URI and choose credentials, and serializes as a data contract.
 */
#region Using Directives

using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

#endregion Using Directives

namespace Syvoto.UniLock.DalvaZo.Milestone
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class VideoServerLoginMilestone : VideoServerLoginBase
    {
        #region Constructor/Destructors

        /// <summary>
        /// Leaving authenticateType out gives No, under which Login registers no credentials before
        /// logging in.
        /// </summary>
        public VideoServerLoginMilestone(string serverAddress, string serverPort,
            string username, string password, WindowsAuthenticate authenticateType = WindowsAuthenticate.No)
        {
            ServerAddress = serverAddress;
            ServerPort = serverPort;
            Username = username;
            Password = password;
            AuthenticateType = authenticateType;
        }

        #endregion Constructor/Destructors
    }
}
