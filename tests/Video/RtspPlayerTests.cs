using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Syvoto.UniLock.UniLockVideo.Onvif;
using Syvoto.VideoSurveillance.RtspPlayer.Player;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Video
{
    public class RtspPlayerTests
    {
        /// <summary>A session that never acknowledges: Play and Close are sent but never confirmed.</summary>
        private class Session : IPlaybackSession
        {
            public readonly ManualResetEvent CloseSent = new ManualResetEvent(false);
            public volatile Thread Caller;

            public bool Play() { return false; }
            public bool Play(PlaybackInfo playbackInfo) { return false; }
            public bool Pause() { return false; }
            public bool Close() { Caller = Thread.CurrentThread; CloseSent.Set(); return false; }
            public bool Closed() { return false; }
            public void Liveness() { }
        }

        private static RtspPlayer NewPlayer()
        {
            return new RtspPlayer(MediaStreamInfo.Transport.Tcp, "rtsp://camera.invalid/stream", new Size(16, 8), 25, "user", "pass");
        }

        [Fact]
        public void DisposeWhileStopAwaitsItsAcknowledgementEndsTheStopQuietly()
        {
            var session = new Session();
            var player = NewPlayer();
            player.Initialized(session, 60);
            player.Ready(0);
            player.Stop(true);
            Assert.True(session.CloseSent.WaitOne(5000));

            // Unless Stop ends quietly, its thread meets the session Dispose took away: its null reference is
            // unhandled and ends the test process.
            player.Dispose();
            Assert.True(session.Caller.Join(5000));
        }

        [Fact]
        public void APlaybackTheSessionNeverAcknowledgesIsCancelledOnce()
        {
            // Play is sent and retried, but the session never reports PlaybackStart.
            Assert.Equal(1, CancellationsWithinTheStallTime(player => player.Playback(true)));
        }

        [Fact]
        public void APlaybackThatGetsNoFramesIsCancelledOnce()
        {
            // The session acknowledges Play, but no frame ever arrives.
            Assert.Equal(1, CancellationsWithinTheStallTime(player => player.PlaybackStart(0)));
        }

        /// <summary>
        /// Runs the render loop that Start runs for the player's stream (the host process is not started)
        /// until half a second after the 15 s stall time, and counts the PlaybackCancelled events.
        /// </summary>
        private static int CancellationsWithinTheStallTime(Action<RtspPlayer> play)
        {
            int cancelled = 0;
            var player = NewPlayer();
            player.PlaybackCancelled += () => Interlocked.Increment(ref cancelled);
            player.Initialized(new Session(), 60);
            player.Ready(0);
            using (var stop = new CancellationTokenSource())
            {
                var render = typeof(RtspPlayer).GetMethod("DoPlayback", BindingFlags.NonPublic | BindingFlags.Instance);
                var loop = Task.Run(() => render.Invoke(player, new object[] { new VideoBuffer(16, 8, PixFrmt.bgr24), stop.Token, TimeSpan.FromMilliseconds(40), Fake.Create<IPlayer>(null) }));
                play(player);
                SpinWait.SpinUntil(() => cancelled > 0, 30000);
                Thread.Sleep(500);
                stop.Cancel();
                loop.Wait(5000);
            }
            player.Dispose();
            return cancelled;
        }
    }
}
