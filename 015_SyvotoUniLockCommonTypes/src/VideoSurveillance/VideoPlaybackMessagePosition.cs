namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public enum VideoPlaybackMessagePosition {
        NotSet,
        NeverOnFrame,
        /// <summary>
        /// NotSet is the first member, so it is the default value of an unassigned field of this
        /// type.
        /// </summary>
        AlwaysOnFrame,
        // Values that callers use and the list above lacks.
        Bottom = 3,
        BottomLeft = 4,
        BottomRight = 5,
        CenterRow = 6,
        Centered = 7,
        Left = 8,
        Middle = 9,
        Top = 10,
        TopLeft = 11,
    }

}
