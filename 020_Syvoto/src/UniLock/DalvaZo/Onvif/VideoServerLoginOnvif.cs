/*
 * Holds the login details for an ONVIF video server as a serializable data contract. The
 * constructor stores the address, username and password, sets the port to an empty string and the
 * authentication type to NTLM. ManufacturID is a settable property in addition to the base login
 * fields.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.DalvaZo.Onvif
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class VideoServerLoginOnvif : VideoServerLoginBase, IVideoServerOnvifLogin
    {
        #region Construction and Initialization

        public VideoServerLoginOnvif(string serverAddress, string username, string password)
        {
            ServerAddress = serverAddress;
            Username = username;
            Password = password;

            ServerPort = string.Empty;
            AuthenticateType = WindowsAuthenticate.NtlmAuthentication;
        }

        #endregion Construction and Initialization

        #region Properties

        /// <inheritdoc cref="string" />
        public string ManufacturID { get; set; }

        #endregion Properties
    }
}
