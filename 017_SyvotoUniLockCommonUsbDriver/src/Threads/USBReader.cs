using System;
using System.Diagnostics;
using System.IO;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.UsbDriver.Threads
{
    /// <summary>
    /// A Concrete Class DERIVED FROM <see cref="USBThreadBase{T}">USBThreadBase</see>. This class 
    /// reads the USB device asynchronously.
    /// </summary>
    
    internal class USBReader : USBThreadBase<byte[]>
    {
        #region Members
        /// <summary>
        /// Set by InitializeThread from the shared handle stream; closing it closes the stream
        /// USBDevice writes to as well.
        /// </summary>
        private FileStream m_DeviceFileStream;
        #endregion Members

        #region Public element access
        /// <summary>
        /// The stream is created by the base class thread setup through InitializeThread.
        /// </summary>
        public USBReader(IDeviceHandle deviceHandle) : base(deviceHandle) { }
        #endregion Public element access

        #region Thread Safety and Management
        /// <summary>
        /// Issues the first read; each completion issues the next, so no dedicated loop thread runs
        /// the reads.
        /// </summary>
        public void StartReading()
        {
            ReadFromDeviceAsync();
        }

        /// <summary>
        /// Safe to call repeatedly; closing an already closed stream does nothing.
        /// </summary>
        public void CloseStream()
        {
            if (m_DeviceFileStream != null)
            {
                m_DeviceFileStream.Close();
            }
        }
        #endregion Thread Safety and Management

        #region Private Methods
        protected override void InitializeThread()
        {
            m_DeviceFileStream = m_deviceHandle.CreateSafeFileStream();
        }

        /// <summary>This method performs simple asynchronous reads of
        /// 65 bytes.</summary>
        private void ReadFromDeviceAsync()
        {
            // Exceptions are traced and swallowed, which ends the read chain without stopping the
            // caller.
            try
            {
                ReadFromDeviceAsync_exe();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}", false, 2, ex.Message));
            }
        }

        /// <summary>
        /// Place this code here as it will get used over and over. Starts the next read
        /// unless a stop was signalled, in which case the stream is closed.
        /// </summary>
        private void ReadFromDeviceAsync_exe()
        {
            // Waits at most 5 ms for the stop signal before starting the next read.
            if (!m_stopThreadSignal.WaitOne(5))
                BeginReadingAsync();
            else
            {
                // Stop was signalled, close the stream.
                CloseStream();
            }
        }

        /// <summary>
        /// Does an <see cref="FileStream.BeginRead">asynchronous read</see> of
        /// the <see cref="m_DeviceFileStream">device file stream</see>
        /// </summary>
        private void BeginReadingAsync()
        {
            // A new buffer per read, so a buffer handed to listeners is never overwritten by the
            // next read.
            var asyncBuffer = new byte[65];
            try
            {
                // The buffer is passed as state so the completion callback gets the same array
                // back.
                m_DeviceFileStream.BeginRead(asyncBuffer, 0, 65, OnReadAsyncComplete, asyncBuffer);
            }
            catch
            {
                // A failed BeginRead retries only when no stream had been obtained yet; a stream
                // that fails to start a read is not retried, so the retries cannot recurse.
                if (m_DeviceFileStream == null)
                    Restart();
            }
        }

        /// <summary>
        /// Obtains the stream via InitializeThread if none exists yet, then starts reading again
        /// while the shared stream is still readable.
        /// </summary>
        private void Restart()
        {
            if (m_DeviceFileStream == null)
                InitializeThread();
            if (m_DeviceFileStream != null && m_DeviceFileStream.CanRead)
                StartReading();
        }
        #endregion Private Methods

        #region Protected Methods

        // This is the thread reader's async read complete. This is wher it gets fun with event cascade. The USBDevice object
        // has several entry points to this event. The end result is that the received data is
        // made available to our software via ThreadData events.
        private void OnReadAsyncComplete(IAsyncResult asyncResult)
        {
            // The buffer always holds 65 bytes regardless of how many were read; the count from
            // EndRead is not used.
            var receivedData = (byte[])asyncResult.AsyncState;

            try
            {
                // EndRead() will always return the number of bytes read.
                if (!m_stopThreadSignal.WaitOne(5))
                {
                    // Some IO can be fixed if you try again
                    // IO errors are not simple to catch. 
                    //http://msdn.microsoft.com/en-us/library/system.io.ioexception(v=vs.110).aspx

                    m_DeviceFileStream.EndRead(asyncResult);

                    // Send the event to the instantiators of the class.
                    SignalThreadData(receivedData);

                    // Perpetually loop around until we're asked to stop
                    ReadFromDeviceAsync();
                }
                else
                {
                    // abandoning read
                    CloseStream();
                }
            }
            catch (IOException ex)
            {
                // An IO error ends reading for good; no restart is attempted, and no further reads
                // are issued.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}", false, 2, ex.Message));
                Trace.TraceInformation("IO Error -- Async Read thread will now stop");
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}", false, 2, ex.Message));
                // Any other failure restarts the reading chain, including exceptions thrown by
                // listeners in SignalThreadData.
                Restart();
            }
        }
        #endregion Protected Methods
    }
}
