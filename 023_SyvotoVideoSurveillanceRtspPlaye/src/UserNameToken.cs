/*
 * Holds the credentials that a player passes to the native stream open, and is serializable like
 * the MediaStreamInfo that holds it.
 */
using System;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    [Serializable]
    public class UserNameToken
    {
        public UserNameToken(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }

        public string userName { get; }
        public string password { get; }
    }
}
