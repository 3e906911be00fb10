/*
 * Runs a stream player in a separate host process and links it back to this process through .NET
 * remoting. StartInstance marshals a HostController under a new URI, launches the host executable
 * with that URL, and returns a HostedInstance that owns the process. Calling Hello marks the
 * controller connected and returns the Run delegate of a serializable PlayerStart, which plays
 * through a LocalPlayer in the host and polls IsAlive. Playback events return through
 * PlaybackControllerForwarder, and metadata returns through CopyingMetadataReceiver and then
 * MetadataReceiverForwarder. Disposing the instance clears IsAlive, waits for Bye and for the
 * process to exit, then kills the process if needed and disconnects every marshaled object.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.VideoSurveillance.RtspPlayer.Player.Hosting;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    /// <summary>
    /// Plays a stream in a separate player host process. StartInstance offers an IHostController
    /// over the IPC channel and starts the host with its URL ("controller-url") and the trace folder
    /// ("trace-folder"). The host connects back, takes the player start from Hello, runs it while
    /// IsAlive is true and says Bye when it is done. Session events and metadata come back from the
    /// host through remoting.
    /// </summary>
    public class HostedPlayer : IPlayer
    {
        /// <summary>
        /// Combined with the host folder to form the launched path; that folder is also the working
        /// directory.
        /// </summary>
        public const string HostExeName = "syvoto.videosurveillance.rtspplayer.player.host.exe";

        private readonly string m_HostFolder;
        /// <summary>
        /// Read only when StartInstance builds a PlayerStart, so a later change affects only
        /// instances started afterwards.
        /// </summary>
        private VideoBuffer m_VideoBuffer;
        /// <summary>
        /// When null, StartInstance creates no forwarder and the host's player gets a null
        /// receiver.
        /// </summary>
        private IMetadataReceiver m_MetadataReceiver;

        public HostedPlayer(string hostFolder)
        {
            m_HostFolder = hostFolder;
        }

        public void SetVideoBuffer(VideoBuffer videoBuffer)
        {
            m_VideoBuffer = videoBuffer;
        }

        public void SetMetadataReciever(IMetadataReceiver metadataReceiver)
        {
            m_MetadataReceiver = metadataReceiver;
        }

        public IDisposable StartInstance(MediaStreamInfo mediaStreamInfo, IPlaybackController playbackController)
        {
            // The channel must exist before marshaling so that GetUrlsForUri can return a URL for
            // the controller.
            var channel = AppHosting.SetupChannel();

            // Wrapped so the host reaches the controller by reference instead of receiving a
            // serialized copy.
            var controller = new PlaybackControllerForwarder(playbackController);
            var receiver = m_MetadataReceiver != null ? new MetadataReceiverForwarder(m_MetadataReceiver) : null;
            // PlayerStart holds the stream info, the buffer and both forwarders; when Hello
            // returns its Run delegate, it is copied to the host, while the forwarders inside it
            // travel as proxies.
            var hostController = new HostController(new PlayerStart(mediaStreamInfo, m_VideoBuffer, controller, receiver).Run);

            // A new GUID for each instance keeps several hosted players in one process from
            // sharing a remoting URI.
            string objectUri = Guid.NewGuid().ToString() + ".rem";
            RemotingServices.Marshal(hostController, objectUri, typeof(IHostController));
            // The first URL the channel offers is the only address the host is given for reaching
            // the controller.
            string controllerUrl = channel.GetUrlsForUri(objectUri)[0];

            // Empty when tracing is off, so the host receives "trace-folder=" with no value.
            string traceFolder = SyvotoTrace.Initialized ? Path.GetDirectoryName(SyvotoTrace.Tracer.TraceFilePath) : string.Empty;
            // Each key=value pair is quoted as a whole, so a path containing spaces stays one
            // argument; CreateNoWindow takes effect only with UseShellExecute false.
            var startInfo = new ProcessStartInfo(Path.Combine(m_HostFolder, HostExeName),
                                                 string.Format("\"controller-url={0}\" \"trace-folder={1}\"", controllerUrl, traceFolder))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WorkingDirectory = m_HostFolder
            };

            Process process;
            try
            {
                process = Process.Start(startInfo);
            }
            catch
            {
                // If the host cannot start, nothing will ever connect, so the marshaled objects
                // are released before the exception is rethrown.
                Disconnect(hostController, controller, receiver);
                throw;
            }

            return new HostedInstance(process, hostController, controller, receiver);
        }

        /// <summary>
        /// Nothing to release here; each started instance is cleaned up through the IDisposable it
        /// returned.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Null entries are skipped; the receiver forwarder is null when no metadata receiver was
        /// set.
        /// </summary>
        private static void Disconnect(params MarshalByRefObject[] objects)
        {
            foreach (var obj in objects)
            {
                if (obj != null)
                    RemotingServices.Disconnect(obj);
            }
        }

        /// <summary>
        /// Ends a hosted player: the host sees IsAlive false, stops the player and says Bye; a host
        /// that does not end in time is killed.
        /// </summary>
        private sealed class HostedInstance : IDisposable
        {
            /// <summary>
            /// Set to null at the end of Dispose, so a second call returns at once.
            /// </summary>
            private Process m_Process;
            private readonly HostController m_HostController;
            private readonly MarshalByRefObject[] m_Objects;

            public HostedInstance(Process process, HostController hostController, params MarshalByRefObject[] objects)
            {
                m_Process = process;
                m_HostController = hostController;
                m_Objects = objects;
            }

            public void Dispose()
            {
                if (m_Process == null)
                    return;

                // Stop only clears the flag; the host notices it on its next IsAlive poll, up to
                // about 200 ms later.
                m_HostController.Stop();
                try
                {
                    // Waits for Bye only if Hello was called, because a host that never connected
                    // will not call Bye.
                    if (m_HostController.Connected)
                        m_HostController.WaitOnBye.WaitOne(RtspPlayerConstants.NORMAL_DELAY);

                    // A connected host gets NORMAL_DELAY for Bye and then up to EXTENDED_DELAY to
                    // exit; an unconnected host gets a zero wait and is killed at once unless it
                    // has already exited.
                    if (!m_Process.WaitForExit(m_HostController.Connected ? RtspPlayerConstants.EXTENDED_DELAY : 0))
                        m_Process.Kill();
                }
                catch (Exception e)
                {
                    // Errors from waiting or killing are only traced as warnings; the finally
                    // block still releases the process and the remoting objects.
                    if (SyvotoTrace.Initialized)
                        SyvotoTrace.Tracer.TraceWarning("HostedPlayer::Dispose  Exception  {0}", e.Message);
                }
                finally
                {
                    m_Process.Dispose();
                    m_Process = null;
                    // Disconnecting after the process has ended stops any further remote calls
                    // into the controller and forwarders.
                    Disconnect(m_HostController);
                    Disconnect(m_Objects);
                }
            }
        }

        /// <summary>
        /// The controller the host connects back to.
        /// </summary>
        private sealed class HostController : MarshalByRefObject, IHostController
        {
            /// <summary>
            /// The Run delegate of the PlayerStart built in StartInstance, handed out by Hello.
            /// </summary>
            private readonly Action<IHostController> m_Start;
            /// <summary>
            /// Volatile because the host's remote IsAlive calls and the disposing thread's Stop
            /// call run on different threads.
            /// </summary>
            private volatile bool m_Alive = true;

            public HostController(Action<IHostController> start)
            {
                m_Start = start;
            }

            /// <summary>
            /// A manual-reset event, so once Bye sets it every later wait returns at once.
            /// </summary>
            public readonly ManualResetEvent WaitOnBye = new ManualResetEvent(false);
            public bool Connected { get; private set; }

            public Action<IHostController> Hello()
            {
                Connected = true;
                return m_Start;
            }

            public bool IsAlive()
            {
                return m_Alive;
            }

            public void Bye()
            {
                WaitOnBye.Set();
            }

            public void Stop()
            {
                m_Alive = false;
            }

            /// <summary>
            /// Returning null gives an infinite lease, so the runtime never expires the object
            /// during a long session; only Disconnect releases it.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// Sent to the host by Hello and run there: plays the stream until the controller ends it.
        /// </summary>
        [Serializable]
        private sealed class PlayerStart
        {
            private readonly MediaStreamInfo m_MediaStreamInfo;
            private readonly VideoBuffer m_VideoBuffer;
            private readonly IPlaybackController m_PlaybackController;
            private readonly MetadataReceiverForwarder m_MetadataReceiver;

            public PlayerStart(MediaStreamInfo mediaStreamInfo, VideoBuffer videoBuffer, IPlaybackController playbackController, MetadataReceiverForwarder metadataReceiver)
            {
                m_MediaStreamInfo = mediaStreamInfo;
                m_VideoBuffer = videoBuffer;
                m_PlaybackController = playbackController;
                m_MetadataReceiver = metadataReceiver;
            }

            /// <summary>
            /// Runs inside the host process, where hostController is a proxy to the object in the
            /// launching process.
            /// </summary>
            public void Run(IHostController hostController)
            {
                // The session handed to the controller is called back in this process.
                AppHosting.SetupChannel();

                // Disposing the started instance and the LocalPlayer ends playback once the loop
                // exits.
                using (var player = new LocalPlayer())
                {
                    player.SetVideoBuffer(m_VideoBuffer);
                    // Wrapped so each packet is copied out of host memory before it crosses the
                    // process boundary.
                    player.SetMetadataReciever(m_MetadataReceiver != null ? new CopyingMetadataReceiver(m_MetadataReceiver) : null);
                    using (player.StartInstance(m_MediaStreamInfo, m_PlaybackController))
                    {
                        // Each IsAlive call is a remote call to the launching process, made about
                        // every 200 ms.
                        while (hostController.IsAlive())
                        {
                            Thread.Sleep(200);
                        }
                    }
                }
            }
        }

        private sealed class PlaybackControllerForwarder : MarshalByRefObject, IPlaybackController
        {
            private readonly IPlaybackController m_Controller;

            public PlaybackControllerForwarder(IPlaybackController controller)
            {
                m_Controller = controller;
            }

            /// <summary>
            /// Each member passes its arguments to the wrapped controller in this process and
            /// returns its result.
            /// </summary>
            public bool Initialized(IPlaybackSession playbackSession, uint sessionTimeout) => m_Controller.Initialized(playbackSession, sessionTimeout);
            public void Ready(int info) => m_Controller.Ready(info);
            public void Closing(int info) => m_Controller.Closing(info);
            public void Closed(int info) => m_Controller.Closed(info);
            public void PlaybackStart(int info) => m_Controller.PlaybackStart(info);
            public void PlaybackEnd(int info) => m_Controller.PlaybackEnd(info);
            public void PauseStart(int info) => m_Controller.PauseStart(info);
            public void PauseEnd(int info) => m_Controller.PauseEnd(info);
            public void Liveness(int info) => m_Controller.Liveness(info);

            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// Takes metadata packets from the host to the receiver in this process.
        /// </summary>
        private sealed class MetadataReceiverForwarder : MarshalByRefObject
        {
            private readonly IMetadataReceiver m_Receiver;

            public MetadataReceiverForwarder(IMetadataReceiver receiver)
            {
                m_Receiver = receiver;
            }

            /// <summary>
            /// Pins the array so its address stays fixed while the receiver reads it; the pointer
            /// is valid only for the duration of that call.
            /// </summary>
            public void ProcessMetadata(byte[] data, bool markerBit, int seqNum)
            {
                var handle = GCHandle.Alloc(data, GCHandleType.Pinned);
                try
                {
                    m_Receiver.ProcessMetadata(handle.AddrOfPinnedObject(), data.Length, markerBit, seqNum);
                }
                finally
                {
                    // Freed in finally, so the array is unpinned even if the receiver throws.
                    handle.Free();
                }
            }

            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        /// <summary>
        /// The host's receiver: a packet pointer only means something in the host, so the packet is
        /// copied before it goes to the controller's process.
        /// </summary>
        private sealed class CopyingMetadataReceiver : IMetadataReceiver
        {
            private readonly MetadataReceiverForwarder m_Forwarder;

            public CopyingMetadataReceiver(MetadataReceiverForwarder forwarder)
            {
                m_Forwarder = forwarder;
            }

            /// <summary>
            /// For example, a size of 188 creates a 188-byte array, copies 188 bytes from buffer
            /// and sends the array by value to the forwarder; a size of 0 sends an empty array.
            /// </summary>
            public void ProcessMetadata(IntPtr buffer, int size, bool markerBit, int seqNum)
            {
                var data = new byte[size];
                Marshal.Copy(buffer, data, 0, size);
                m_Forwarder.ProcessMetadata(data, markerBit, seqNum);
            }
        }
    }
}
