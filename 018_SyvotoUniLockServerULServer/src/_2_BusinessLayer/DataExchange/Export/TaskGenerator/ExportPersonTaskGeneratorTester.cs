using System;
using System.ServiceModel;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer.datpro2;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    /// <summary>
    ///     This static class creates and instantiates an export driver tester according to the passed export driver setup.
    /// </summary>
    public static class ExportDriverTesterCreator
    {
        #region Methods

        /// <summary>
        ///     Creates and returns an export driver tester object according to a passed export driver setup type.
        /// </summary>
        /// <returns>Export driver tester object according to a passed export driver setup type</returns>
        public static IExportDriverTester Create(ExportDriverSetup driverSetup, IPollerObjectsFinder pollerObjectsFinder, PollerUserAccount pollerAccount)
        {
            // The factory is resolved before the channel type is checked, so an unsupported setup
            // can fail inside GetFactory before the ArgumentOutOfRangeException below is reached.
            IExportFactory factory = ExportFactory.GetFactory(driverSetup, pollerObjectsFinder, pollerAccount);

            switch (driverSetup.ChannelType)
            {
                case ExportChannelType.UnilinkDll:
                case ExportChannelType.WebService:
                case ExportChannelType.WebServiceToPhg:
                    return new ExportDriverTesterSyvoto(factory.GetReceiver());
                case ExportChannelType.WebServiceSoap:
                    // The cast yields null if the receiver is not a SOAP receiver; the Nortec
                    // constructor then dereferences it when opening the proxy.
                    return new ExportDriverTesterNortec(factory.GetReceiver() as IReceiverSoapWebService);
                default:
                    throw new ArgumentOutOfRangeException($"{nameof(ExportDriverTesterCreator)}::{nameof(Create)}  Type = {driverSetup.ChannelType}");
            }
        }

        #endregion
    }

    /// <summary>
    ///     Base class for export driver testers. Starts a thread, which repetitively executes the check function as
    ///     long as not stopped. By executing the Check function a target system will be tested. How the test for the
    ///     target system is performed and/or how the target system must be opened needs to implement the derived types.
    ///     Some target systems will require a proxy, some require no proxy.
    /// </summary>
    public abstract class ExportDriverTester : IExportDriverTester, IDisposable
    {
        #region Data Members

        /// <summary>
        /// Only one thread is tracked; calling Start again replaces this reference while the
        /// earlier loop keeps running until Stop clears the shared flag.
        /// </summary>
        private Thread m_Thread;
        /// <summary>
        /// Plain field shared between the caller and the worker thread; Stop relies on the loop
        /// reading it on the next pass.
        /// </summary>
        private bool m_Running;

        #endregion

        #region Abstract Methods

        /// <summary>
        ///     Executes a test against the target system.
        /// </summary>
        protected abstract void Check();

        #endregion

        #region Constructors / Destructor

        /// <summary>
        ///     Constructor
        /// </summary>
        protected ExportDriverTester(IReceiver receiver)
        {
            Receiver = receiver;
            m_Running = false;
        }

        /// <summary>
        ///     Destructor
        /// </summary>
        ~ExportDriverTester()
        {
            // The finalizer skips managed cleanup, since other managed objects may already be
            // finalized at that point.
            CleanUpNativeResources();
        }

        #endregion
        #region Events

        /// <summary>
        ///     Notes that the connected status changed
        /// </summary>
        public event Action<ExportReceiverConnectionStatusEnum> Connected;

        #endregion

        #region Properties

        /// <summary>
        ///     Returns the receiver.
        /// </summary>
        protected IReceiver Receiver { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        ///     Starts the testing of the target system in an own thread. This method does not wait for the end of this thread.
        /// </summary>
        /// <param name="count">Count of repetitions. If <code>uint.MaxValue</code> repetitions infinitely</param>
        /// <param name="delay">Pause in milliseconds between tests against the target system</param>
        public void Start(uint count, int delay)
        {
            // Counter starts at 1 so the loop runs exactly count times: for count = 3, Check runs
            // with i = 1, 2, 3 and stops at i = 4.
            uint i = 1;
            m_Running = true;
            m_Thread = new Thread(() =>
            {
                try
                {
                    // With count = uint.MaxValue, count + 1 wraps to 0 in unchecked arithmetic and
                    // i never reaches 0 before wrapping, so the loop runs until Stop. With count =
                    // 0 the limit is 1, which i already equals, so Check never runs.
                    while (i != count + 1 && m_Running)
                    {
                        Check();
                        i++;

                        // Pause
                        Thread.Sleep(delay);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from Check ends the loop for good; the tester does not restart
                    // itself after a failure.
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                }
            });
            // Start returns at once; results arrive only through the Connected event on the worker
            // thread.
            m_Thread.Start();
        }

        /// <summary>
        ///     Ends the repetitive testing against the target system.
        /// </summary>
        public void Stop()
        {
            // Repetition end
            m_Running = false;
        }

        /// <summary>
        ///     Cleans up the instance
        /// </summary>
        public void Dispose()
        {
            CleanUpManagedResources();
            CleanUpNativeResources();
            // Both cleanups already ran, so the finalizer must not run them a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Firing the event 'Connected'
        /// </summary>
        protected void FireConnectedEvent(ExportReceiverConnectionStatusEnum connectionStatus)
        {
            // Raised on the worker thread, so subscribers must marshal to their own context if
            // needed.
            Connected?.Invoke(connectionStatus);
        }

        /// <summary>
        ///     Frees up managed resources
        /// </summary>
        protected virtual void CleanUpManagedResources()
        {
        }

        /// <summary>
        ///     Frees up native resources
        /// </summary>
        protected virtual void CleanUpNativeResources()
        {
        }
        #endregion
    }

    /// <summary>
    ///     Export driver tester for the export driver setup type 'Unilink.dll'. Test against this target system
    ///     is not yet implemented, because it is currently not used for export to other target systems.
    /// </summary>
    public class ExportDriverTesterSyvoto : ExportDriverTester
    {
        #region Constructors / Destructor

        /// <summary>
        ///     Cstor
        /// </summary>
        public ExportDriverTesterSyvoto(IReceiver receiver) : base(receiver)
        {
        }

        #endregion
        #region Methods

        /// <summary>
        ///     Implements the test against the target system. This test is not yet implemented, because it is currently
        ///     not used for export to other target systems.
        /// </summary>
        protected override void Check()
        {
            // Always throws, so a tester of this type stops after its first Check and only traces
            // the error.
            throw new InvalidOperationException(DebugInfo.GetMethodInfo());
        }

        #endregion
    }

    /// <summary>
    ///     Export driver tester for Nortec-System (Send to Web Service 'DatPro2ApiSvc.svc').
    /// </summary>
    public class ExportDriverTesterNortec : ExportDriverTester
    {
        #region Data Members

        private DatPro2ApiSoapClient m_Proxy;

        #endregion

        #region Constructors / Destructor

        /// <summary>
        ///     Cstor
        /// </summary>
        public ExportDriverTesterNortec(IReceiverSoapWebService receiver) : base(receiver)
        {
            // The result of OpenProxy is ignored; if creation failed, m_Proxy stays null and every
            // Check reports NotConnected through the catch.
            OpenProxy(receiver);
        }

        #endregion
        #region Methods

        /// <summary>
        ///     Implements the test against the target system for Nortec systems (Send to Web Service).
        ///     For this purpose, a dummy tag lock request is sent to the Nortec system. The target system counts as
        ///     connected if the call succeeds, otherwise as not connected.
        /// </summary>
        protected override void Check()
        {
            ExportReceiverConnectionStatusEnum currentConnectionState;
            try
            {
                // Fixed dummy arguments; only whether the call returns without an exception
                // matters, not its result.
                m_Proxy.UserTagLock("1234", "1234", 1234L);
                currentConnectionState = ExportReceiverConnectionStatusEnum.Connected;
            }
            catch
            {
                currentConnectionState = ExportReceiverConnectionStatusEnum.NotConnected;
                if (m_Proxy != null && m_Proxy.State == CommunicationState.Faulted)
                {
                    m_Proxy.Abort();
                    OpenProxy(Receiver as IReceiverSoapWebService);
                }
            }
            // Fired on every pass, not only when the state changes.
            FireConnectedEvent(currentConnectionState);
        }

        /// <summary>
        ///     Opens the proxy to the Nortec system.
        /// </summary>
        protected bool OpenProxy(IReceiverSoapWebService receiver)
        {
            bool successfull = true;
            try
            {
                m_Proxy = new DatPro2ApiSoapClient(receiver.WsBinding, new EndpointAddress(receiver.Destination));
            }
            catch (Exception)
            {
                successfull = false;
            }

            return successfull;
        }

        /// <summary>
        ///     Closes the proxy to the Nortec system.
        /// </summary>
        protected void CloseProxy()
        {
            // Close can itself throw on a faulted WCF channel; nothing here catches that during
            // Dispose.
            m_Proxy?.Close();
        }

        /// <summary>
        ///     Frees up resources
        /// </summary>
        protected override void CleanUpManagedResources()
        {
            CloseProxy();
        }

        #endregion
    }
}
