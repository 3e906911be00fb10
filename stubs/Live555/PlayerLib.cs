// Stand-in for the native live555 RTSP player library (PlayerLib): its native player and session
// objects and the module functions that create, stop and free them. The native library is not
// here, so it behaves as when no stream can be opened: no player instance is created and no
// session exists.
using System;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib
{
    /// <summary>Native live555 player instance (opaque).</summary>
    public struct Live555
    {
        private IntPtr m_Native;
    }

    /// <summary>Native playback session of a player instance (opaque).</summary>
    public struct IPlaybackSession
    {
        private IntPtr m_Native;
    }
}

/// <summary>Native module functions of the player library.</summary>
public static unsafe class Module1
{
    /// <summary>
    /// Creates a native player that opens url and writes decoded frames into frameBuffer, reporting
    /// through the callbacks. Without the native library no stream can be opened: returns null.
    /// </summary>
    public static Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib.Live555* create(string url, int transport, string userName, string password,
                                                                                     IntPtr frameBuffer, int width, int height, int stride, int pixelFormat, IntPtr[] callbacks)
    {
        return null;
    }

    /// <summary>Stops the native player's session (kill session).</summary>
    public static void ks(Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib.Live555* player)
    {
        // No native player is ever created here, so there is no session to stop.
    }

    /// <summary>Frees the native player.</summary>
    public static void delete(Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib.Live555* player)
    {
        // No native player is ever created here, so there is nothing to free.
    }

    /// <summary>Session commands; without a native session none is accepted.</summary>
    public static bool play(Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib.IPlaybackSession* session, long startTimeUtcTicks, float scale) => false;
    public static bool pause(Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib.IPlaybackSession* session) => false;
    public static bool close(Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib.IPlaybackSession* session) => false;
    public static bool closed(Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib.IPlaybackSession* session) => true;
    public static void liveness(Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib.IPlaybackSession* session) { }
}
