/*
 * A byte-stream worker that runs through Work until Stop and sends raw bytes. It raises events for
 * each received chunk, for the end of a data string and for the port closing. The RS232 variant
 * also exposes its settable serial port.
 */
using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Behavior
{
    public delegate void SerialDataReceived(byte[] receiveBuffer, int numberOfBytes);

    public interface ILocalityBehavior
    {
        bool Running { get; set; }

        void Stop();
        void SendData(byte[] data);
        void Work();

        event SerialDataReceived DataReceived;
        event Action DataStringEndReached;
        event Action PortClosed;
    }

    public interface ILocalityBehaviorRS232 : ILocalityBehavior
    {
        ISerialPort SerialPort { get; set; }
    }
}
