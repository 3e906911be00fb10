/*
 * Starts the RTSP player process. It reads the controller URL and trace folder from the command
 * line, starts tracing when that folder exists, and connects over .NET Remoting to an
 * IHostController. It runs the action returned by Hello with that controller, then calls Bye.
 * AppHosting separately creates a single process-wide IPC channel, lazily and under a lock. Any
 * unhandled exception is traced when tracing is up, and then the process is killed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Lifetime;
using System.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.VideoSurveillance.RtspPlayer.Utils;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player.Hosting
{
    public static class AppHosting
    {
        /// <summary>
        /// Guards the lazy creation of m_HostChannel, so that concurrent first calls create and
        /// register only one channel.
        /// </summary>
        static private object m_LockObject = new object();
        static private IpcChannel m_HostChannel = null;

        static public IpcChannel SetupChannel()
        {
            lock (m_LockObject)
            {
                if (m_HostChannel == null)
                {
                    // A fresh GUID gives each process its own IPC port name.
                    string portName = Guid.NewGuid().ToString();
                    BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
                    BinaryClientFormatterSinkProvider client = new BinaryClientFormatterSinkProvider();
                    // Full filtering lets the server sink deserialize object references and
                    // delegates passed in remote calls, which the default Low level rejects.
                    server.TypeFilterLevel = TypeFilterLevel.Full;

                    IDictionary props = new Dictionary<string, string>
                    {
                        ["portName"] = portName
                    };

                    m_HostChannel = new IpcChannel(props, client, server);
                    // Creating the channel only once matters because registering a second channel
                    // under the same default name throws.
                    ChannelServices.RegisterChannel(m_HostChannel, false);
                }
            }

            // The first call creates the channel, and every later call returns that same instance.
            return m_HostChannel;
        }
    }

    static class Program
    {
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern UnhandledExceptionHandler SetUnhandledExceptionFilter(UnhandledExceptionHandler lpTopLevelExceptionFilter);

        private delegate uint UnhandledExceptionHandler(IntPtr ExceptionPointers);

        static string m_ControllerUrl;
        static string m_TraceFolder;

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The handler is subscribed first, so failures during parsing or the remote call still
            // reach it.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            try
            {
                Bootstrapper.CommandLineArgs cmd = Bootstrapper.CommandLineArgs.Parse(args);
                m_ControllerUrl = cmd.GetParamAsString("controller-url");
                m_TraceFolder = cmd.GetParamAsString("trace-folder");
            }
            catch (Exception)
            {
                // A parse failure exits silently, because tracing is not initialized yet.
                return;
            }

            // init trace
            if (System.IO.Directory.Exists(m_TraceFolder))
            {
                // Without an existing folder, tracing stays off and every trace call below is
                // skipped by the Initialized checks.
                SyvotoTrace.Init(m_TraceFolder, "RtspPlayer", SourceLevels.Error, 30);
            }

            try
            {
                // Connect only builds a proxy without contacting the server, so an unreachable
                // controller surfaces as an exception from Hello and lands in the catch below.
                var hostCtrl = RemotingServices.Connect(typeof(IHostController), m_ControllerUrl) as IHostController;
                if (hostCtrl != null)
                {
                    // Main blocks until the action returned by Hello finishes in this process, and
                    // only then says Bye.
                    hostCtrl.Hello()(hostCtrl);
                    hostCtrl.Bye();
                }
                else if (SyvotoTrace.Initialized)
                {
                    SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "Program::Main - Failed to connect to controller   URL='{0}'", m_ControllerUrl);
                }
            }
            catch(Exception e)
            {
                if (SyvotoTrace.Initialized)
                {
                    SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "Program::Main {0}   URL='{1}'", e.Message, m_ControllerUrl);
                }
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (SyvotoTrace.Initialized)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "Program::CurrentDomain_UnhandledException - Unhandled exception was caught: {0}   URL='{1}'", e.ExceptionObject, m_ControllerUrl);
            }
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // Killing the process ends it at once, without running finally blocks or other
            // handlers.
            currentProcess.Kill();
        }
    }   
}
