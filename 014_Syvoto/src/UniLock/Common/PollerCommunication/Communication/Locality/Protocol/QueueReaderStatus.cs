/*
 * Two queue reader states; UnInitalized is zero, so an unassigned field of this type starts in
 * that state.
 */
using System.Net.Sockets;
using Syvoto.UniLock.Common.CommonClassLib;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public enum QueueReaderStatus
    {
        UnInitalized = 0x00,
        Ready = 0x01,
    }
}
