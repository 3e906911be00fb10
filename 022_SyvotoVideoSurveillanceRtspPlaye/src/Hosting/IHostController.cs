/*
 * Remoting contract through which the player greets, checks and leaves its host.
 */
using System;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player.Hosting
{
    public interface IHostController
    {
        Action<IHostController> Hello();
        bool IsAlive();
        void Bye();
    }
}
