namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    /// <summary>
    /// What a video viewer shows: nothing chosen yet, the live picture or a recording.
    /// </summary>
    public enum VideoPlaybackState
    {
        NotSet,
        Live,
        Recording
    }
}
