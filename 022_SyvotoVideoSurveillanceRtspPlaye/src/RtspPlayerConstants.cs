/*
 * Two delay values shared by the player; the extended one is 1000 larger.
 */
namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    public static class RtspPlayerConstants
    {
        public const int NORMAL_DELAY = 15000;
        public const int EXTENDED_DELAY = 16000;
    }
}
