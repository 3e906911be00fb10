namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public enum VideoPlaybackMessagePosition {
        NotSet,
        NeverOnFrame,
        /// <summary>
        /// NotSet is the first member, so it is the default value of an unassigned field of this
        /// type.
        /// </summary>
        AlwaysOnFrame,
    }

}
