using System.IO;

namespace Syvoto.UniLock.Common.UsbDriver.Threads
{
    /// <summary>
    /// An open handle to a device and the stream its reports are read and written through.
    /// </summary>
    public interface IDeviceHandle
    {
        FileStream CreateSafeFileStream();

        void Close();
    }
}
