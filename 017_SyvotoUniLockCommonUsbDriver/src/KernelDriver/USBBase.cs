using System.ComponentModel;
using System.Runtime.InteropServices;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.UsbDriver.KernelDriver
{
    /// <summary>
    /// Base of the classes that call the Windows device functions.
    /// </summary>
    public abstract class USBBase
    {
        /// <summary>
        /// Traces the error of the last failed Windows call.
        /// </summary>
        protected void TraceLastError()
        {
            var error = Marshal.GetLastWin32Error();
            SyvotoTrace.Tracer.TraceError("{0}::TraceLastError  Win32 error {1}  {2}", GetType().Name, error, new Win32Exception(error).Message);
        }
    }
}
