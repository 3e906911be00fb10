/*
 * Starts a hosted player on the test's base directory against an unreachable stream and waits for
 * the host to report back through the controller. Ready must arrive within 30 seconds while
 * Initialized is never called.
 */
using System;
using System.Threading;
using Syvoto.VideoSurveillance.RtspPlayer.Player;
using Xunit;

namespace UniLock.Tests.Video
{
    public class HostedPlayerTests
    {
        private class Controller : IPlaybackController
        {
            /// <summary>
            /// Set by Ready so the test thread can wait for the host's callback on another thread.
            /// </summary>
            public readonly ManualResetEvent ReadyEvent = new ManualResetEvent(false);
            public IPlaybackSession Session;

            /// <summary>
            /// Keeps the session the player hands over and returns true. Session stays null when
            /// this is never called.
            /// </summary>
            public bool Initialized(IPlaybackSession playbackSession, uint sessionTimeout) { Session = playbackSession; return true; }
            public void Ready(int info) { ReadyEvent.Set(); }
            public void Closing(int info) { }
            public void Closed(int info) { }
            public void PlaybackStart(int info) { }
            public void PlaybackEnd(int info) { }
            public void PauseStart(int info) { }
            public void PauseEnd(int info) { }
            public void Liveness(int info) { }
        }

        [Fact]
        public void HostProcessConnectsBackAndReportsThroughController()
        {
            var controller = new Controller();
            IPlayer player = new HostedPlayer(AppDomain.CurrentDomain.BaseDirectory);
            // A 16 by 8 bgr24 buffer and a metadata framer that drops its text give the player the
            // sinks it needs before StartInstance.
            player.SetVideoBuffer(new VideoBuffer(16, 8, PixFrmt.bgr24));
            player.SetMetadataReciever(new MetadataFramer(s => { }));

            using (player.StartInstance(new MediaStreamInfo("rtsp://camera.invalid/stream", MediaStreamInfo.Transport.Tcp, new UserNameToken("user", "pass")), controller))
            {
                // Without a native player no stream opens: the host reports ready without a session.
                Assert.True(controller.ReadyEvent.WaitOne(30000));
                // A null Session means Ready came without Initialized ever being called.
                Assert.Null(controller.Session);
            }
        }
    }
}
