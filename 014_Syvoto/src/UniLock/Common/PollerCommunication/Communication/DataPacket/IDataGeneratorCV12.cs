/*
 * Wraps payload bytes for sending, either in the bootloader form or in the CV12 protocol form with
 * a command byte.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public interface IDataGeneratorCV12
    {
        IEnumerable<byte> GenerateDataBootloader(IEnumerable<byte> data);
        IEnumerable<byte> GenerateDataCV12Protocol(IEnumerable<byte> data, byte command);
    }
}
