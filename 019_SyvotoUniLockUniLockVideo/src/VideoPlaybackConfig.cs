/*
 * Keeps the playback settings chosen for one source and applies them to the viewer's controls.
 * SetControllerConfig copies the enablement flags and scale limits onto a playback controller, and
 * SetNavigatorConfig turns the navigator on or off. SubscribeControllerCommands wires the
 * controller's command events to whichever handler interfaces the source implements, and
 * UnsubscribeControllerCommands removes the same handlers. Subscribe and unsubscribe must be
 * paired on the same controller: each extra subscribe adds every handler once more.
 */
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.UniLockVideo
{
    /// <summary>
    /// How a source is played: its frame time precision, message line and which playback and
    /// navigation commands it takes. Without arguments it is a plain live source.
    /// </summary>
    public class VideoPlaybackConfig : IVideoPlaybackConfig
    {
        /// <summary>
        /// Tested by type on each subscribe and unsubscribe; a null source matches neither handler
        /// interface, so nothing is wired.
        /// </summary>
        private readonly IVideoSource m_Source;

        /// <summary>
        /// The defaults give a plain live source: advanced controls off, scale fixed at 1 to 1,
        /// millisecond frame times, message shown.
        /// </summary>
        public VideoPlaybackConfig(IVideoSource source, TimePrecision frameTimePrecision = TimePrecision.Milliseconds, bool messageVisible = true,
                                   bool advancedNavigationEnabled = false, bool advancedPlaybackEnabled = false, float minPlaybackScale = 1f, int maxPlaybackScale = 1)
        {
            m_Source = source;
            FrameTimePrecision = frameTimePrecision;
            MessageVisible = messageVisible;
            AdvancedNavigationEnabled = advancedNavigationEnabled;
            AdvancedPlaybackEnabled = advancedPlaybackEnabled;
            MinPlaybackScale = minPlaybackScale;
            MaxPlaybackScale = maxPlaybackScale;
        }

        public TimePrecision FrameTimePrecision { get; private set; }
        public bool MessageVisible { get; private set; }
        public bool AdvancedNavigationEnabled { get; private set; }
        public bool AdvancedPlaybackEnabled { get; private set; }
        public float MinPlaybackScale { get; private set; }
        public int MaxPlaybackScale { get; private set; }

        /// <summary>
        /// Pushes only the controller-related values; FrameTimePrecision and MessageVisible are
        /// left for others to read.
        /// </summary>
        public void SetControllerConfig(IVideoPlaybackController controller)
        {
            controller.AdvancedNavigationEnabled = AdvancedNavigationEnabled;
            controller.AdvancedPlaybackEnabled = AdvancedPlaybackEnabled;
            controller.MinPlaybackScale = MinPlaybackScale;
            controller.MaxPlaybackScale = MaxPlaybackScale;
        }

        /// <summary>
        /// The controller's commands go to the source; the advanced ones only to a source that
        /// takes them.
        /// </summary>
        public void SubscribeControllerCommands(IVideoPlaybackController controller)
        {
            // The two tests are independent, so a source implementing both interfaces gets both
            // the basic and the advanced commands.
            if (m_Source is IVideoPlaybackHandler handler)
            {
                controller.PlayStop += handler.PlayStop;
                controller.PlayForward += handler.PlayForward;
            }
            if (m_Source is IVideoPlaybackHandlerAdvanced advanced)
            {
                controller.PlayReverseScaled += advanced.PlayReverseScaled;
                controller.PlayReverse += advanced.PlayReverse;
                controller.PlayForwardScaled += advanced.PlayForwardScaled;
                // The controller's event is named FistSequence and is wired to the source's
                // FirstSequence.
                controller.FistSequence += advanced.FirstSequence;
                controller.PrevSequence += advanced.PrevSequence;
                controller.NextSequence += advanced.NextSequence;
                controller.LastSequence += advanced.LastSequence;
                controller.PrevFrame += advanced.PrevFrame;
                controller.NextFrame += advanced.NextFrame;
            }
        }

        /// <summary>
        /// Must remove exactly what Subscribe added; a handler left attached keeps the source
        /// reachable from the controller and keeps receiving its commands.
        /// </summary>
        public void UnsubscribeControllerCommands(IVideoPlaybackController controller)
        {
            if (m_Source is IVideoPlaybackHandler handler)
            {
                controller.PlayStop -= handler.PlayStop;
                controller.PlayForward -= handler.PlayForward;
            }
            if (m_Source is IVideoPlaybackHandlerAdvanced advanced)
            {
                controller.PlayReverseScaled -= advanced.PlayReverseScaled;
                controller.PlayReverse -= advanced.PlayReverse;
                controller.PlayForwardScaled -= advanced.PlayForwardScaled;
                controller.FistSequence -= advanced.FirstSequence;
                controller.PrevSequence -= advanced.PrevSequence;
                controller.NextSequence -= advanced.NextSequence;
                controller.LastSequence -= advanced.LastSequence;
                controller.PrevFrame -= advanced.PrevFrame;
                controller.NextFrame -= advanced.NextFrame;
            }
        }

        /// <summary>
        /// The navigator follows AdvancedNavigationEnabled only; AdvancedPlaybackEnabled has no
        /// effect on it.
        /// </summary>
        public void SetNavigatorConfig(IVideoPlaybackNavigator navigator)
        {
            navigator.Enabled = AdvancedNavigationEnabled;
        }
    }
}
