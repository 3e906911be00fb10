using System;
using System.Threading;
using Syvoto.UniLock.Common.UsbDriver.KernelDriver;

namespace Syvoto.UniLock.Common.UsbDriver.Threads
{
    /// <summary>
    /// Base of the workers that serve a device handle: the derived class sets up in
    /// InitializeThread, hands its results to ThreadData and stops once the stop signal is set.
    /// </summary>
    internal abstract class USBThreadBase<T> : USBBase, IDisposable
    {
        protected readonly IDeviceHandle m_deviceHandle;

        protected readonly ManualResetEvent m_stopThreadSignal = new ManualResetEvent(false);

        public event Action<T> ThreadData;

        protected USBThreadBase(IDeviceHandle deviceHandle)
        {
            m_deviceHandle = deviceHandle;
            InitializeThread();
        }

        protected abstract void InitializeThread();

        protected void SignalThreadData(T data)
        {
            ThreadData?.Invoke(data);
        }

        public void SignalStop()
        {
            m_stopThreadSignal.Set();
        }

        /// <summary>
        /// Stops the worker and drops its listeners; the signal stays readable for work still
        /// completing.
        /// </summary>
        public void Dispose()
        {
            SignalStop();
            ThreadData = null;
        }
    }
}
