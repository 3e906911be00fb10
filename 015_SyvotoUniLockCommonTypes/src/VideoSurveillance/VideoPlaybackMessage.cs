/*
 * Holds message text and a position, both set only by the constructors. Without a position
 * argument the position is NotSet, and the two-argument constructor chains to the other and then
 * overwrites it.
 */
using System;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance
{
    public class VideoPlaybackMessage
    {
        public VideoPlaybackMessage(String message)
        {
            this.Message = message;
            this.Position = VideoPlaybackMessagePosition.NotSet;
        }

        public VideoPlaybackMessage(String message, VideoPlaybackMessagePosition position)
            : this(message)
        {

            this.Position = position;
        }

        public String Message { get; private set; }

        public VideoPlaybackMessagePosition Position { get; private set; }



      
    }
}
