using System;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    /// <summary>
    /// The stream a player opens: its RTSP URL, how RTSP is carried, and the credentials.
    /// </summary>
    [Serializable]
    public class MediaStreamInfo
    {
        public enum Transport
        {
            Udp,
            Tcp,
            RtspOverHttp
        }

        public MediaStreamInfo(string url, Transport transport, UserNameToken userNameToken)
        {
            this.url = url;
            this.transport = transport;
            this.userNameToken = userNameToken;
        }

        public string url { get; }
        public Transport transport { get; }
        public UserNameToken userNameToken { get; }
    }
}
