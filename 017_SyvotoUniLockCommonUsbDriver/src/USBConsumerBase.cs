using System;

namespace Syvoto.UniLock.Common.UsbDriver
{
    /// <summary>
    /// Base of the classes an application uses a USB device through; they release their device
    /// resources in Dispose.
    /// </summary>
    public abstract class USBConsumerBase : IDisposable
    {
        public virtual void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
