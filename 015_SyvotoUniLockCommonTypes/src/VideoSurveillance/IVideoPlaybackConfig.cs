/*
 * Describes a read-only playback configuration that is pushed onto a controller and a navigator
 * through its Set methods. Commands on a controller are wired and unwired through a matching
 * subscribe and unsubscribe pair.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoPlaybackConfig  {
        TimePrecision FrameTimePrecision { get; }
        bool MessageVisible { get; }
        bool AdvancedNavigationEnabled { get; }
        bool AdvancedPlaybackEnabled { get; }
        /// <summary>
        /// The minimum scale is a float and the maximum an int, the same types as the matching
        /// controller properties.
        /// </summary>
        float MinPlaybackScale { get; }
        int MaxPlaybackScale { get; }
        void SetControllerConfig(IVideoPlaybackController controller);
        void SubscribeControllerCommands(IVideoPlaybackController controller);
        void UnsubscribeControllerCommands(IVideoPlaybackController controller);
        void SetNavigatorConfig(IVideoPlaybackNavigator navigator);
    }

}
