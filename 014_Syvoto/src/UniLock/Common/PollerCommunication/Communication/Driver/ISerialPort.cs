/*
 * A small serial port abstraction: open, close, check for pending input, and read or write a given
 * byte count.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    public interface ISerialPort
    {
        void Write(byte[] buffer, int count);

        bool HasDataInInbuffer();
        int Read(byte[] readBuffer, int count);
        void Open();
        void Close();
        bool IsOpen { get; }
    }
}
