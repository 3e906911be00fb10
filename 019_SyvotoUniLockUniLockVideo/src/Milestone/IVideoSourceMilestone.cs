namespace Syvoto.UniLock.Common.Interfaces.VideoSurveillance.Milestone
{
    /// <summary>
    /// Marks a video source played through Milestone's client.
    /// </summary>
    public interface IVideoSourceMilestone
    {
    }
}
