/*
 * Reads key-length-value data from a list, starting at an index, and then reports the resulting
 * response status.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public interface IKLVHandler
    {
        void HandleData(List<byte> data, int dataIndex);
        ResponseStatus GetStatusResponse();
    }
}
