/*
 * Events a protocol raises for each verdict: invalid timeframe, BCC, access key or encryption key,
 * valid encryption, unknown command, or CV72 busy.
 */
using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public interface IInvalidResponseReceiveProtocol
    {
        event Action InvalidTimeframe;
        event Action InvalidBCC;
        event Action InvalidAccessKey;
        event Action InvalidEncryptionKey;
        event Action ValidEncryption;
        event Action UnknownCommand;
        event Action CV72Busy;
    }
}
