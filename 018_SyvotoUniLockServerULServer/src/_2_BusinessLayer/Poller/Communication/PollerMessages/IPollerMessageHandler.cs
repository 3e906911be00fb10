/*
 * Manages a buffer of poller messages addressed by connection, locality and control point OIDs.
 * GetNextMessage returns a bool and hands back the message for a connection and locality through
 * out parameters, along with the control point OID. PollerMessagesPending can count uncompleted
 * and broadcast messages when asked to. Messages are removed by address, singly or in ranges. The
 * buffer can be completed, emptied or stopped, and NumberOfMessages reports its size.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    public interface IPollerMessageHandler
    {
        void Stop();
        void CompleteAllMessages();
        void AddSingleLocalityMessage(dbPollerMessage message);
        void EmptyPollerMessageBuffer();
        bool GetNextMessage(long connectionOID, long localityOid, LDControlPoint kPunkt, out dbPollerMessage message, out long kpunktOID);
        /// <summary>
        /// includeUncompleted and includeBroadcast widen the check beyond the plain pending
        /// messages for the given address.
        /// </summary>
        bool PollerMessagesPending(long connectionOID, long localityOID, long kpunktOID, bool includeUncompleted, bool includeBroadcast);
        void RemoveMessage(long connectionOID, long localityOID, long kPunktOID);
        void RemoveMessage(dbPollerMessage message);
        void RemoveMessageRange(IEnumerable<dbPollerMessage> messagesToDelete);
        void RemoveUncompletedMessages();
        IEnumerable<dbPollerMessage> GetDeleteKeyMessages(long localityOid, long controlPointOid);
        IEnumerable<dbPollerMessage> GetCreateKeyMessages(long localityOid, long controlPointOid);

        int NumberOfMessages { get; }

    }
}
