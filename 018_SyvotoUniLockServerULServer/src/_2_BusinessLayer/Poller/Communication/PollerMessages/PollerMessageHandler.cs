/*
 * Keeps an in-memory buffer of poller messages and decides which message a poll should send next.
 * Lookups follow a fixed priority: messages for the locality connection first, then for the
 * locality, then for a control point. The first two levels use the same container query with
 * control point 0. Messages are added, completed and removed here, and on Stop they are saved
 * through the data repository. EmptyPollerMessageBuffer replaces the container and drops
 * everything that has not been saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine.PollerMessages;
using System.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    public class PollerMessageHandler : IPollerMessageHandler
    {
        private PollerMessagesContainer m_PollerMessages;

        public PollerMessageHandler()
        {
            m_PollerMessages = new PollerMessagesContainer();
        }

        public int NumberOfMessages => m_PollerMessages.NumberOfMessages;

        public void AddSingleLocalityMessage(dbPollerMessage message)
        {
            m_PollerMessages.AddMessage(message);
        }

        /// <summary>
        /// Returns the first message found in priority order: connection, locality, then control
        /// point. controlPointOid is set only when the message came from the control-point step;
        /// otherwise it stays 0. Any exception is only traced, and the method then reports whatever
        /// had been found before it.
        /// </summary>
        public bool GetNextMessage(long connectionOID, long localityOid,
            LDControlPoint controlPoint, out dbPollerMessage message, out long controlPointOid)
        {
            bool found = false;
            message = null;
            controlPointOid = 0;
            try
            {
                // Message for locality connection ?
                found = GetMessageForLocalityConnection(connectionOID, out message);
                if (!found)
                {
                    // Message for locality ?
                    found = GetMessageForLocality(localityOid, out message);
                }
                // The control-point step is skipped when no control point is given, so a null
                // control point can only yield connection or locality messages.
                if (!found && controlPoint != null)
                {
                    // Message for KPunkt ?
                    found = GetMessageForControlUnit(localityOid, controlPoint, out message);
                    if (found)
                        controlPointOid = controlPoint.OID;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation(ex.StackTrace);
            }
            return found;
        }

        /// <summary>
        /// Connection and locality messages are only checked when includeBroadcast is true;
        /// otherwise only control-point messages count. A message counts if it is Completed, or if
        /// includeUncompleted is true. For example, with includeUncompleted false and only an
        /// uncompleted message buffered, the result is false.
        /// </summary>
        public bool PollerMessagesPending(long connectionOID, long localityOID, long kpunktOID,
           bool includeUncompleted, bool includeBroadcast = false)
        {
            bool found = false;
            if (includeBroadcast)
            {
                // Message for locality connection ?
                found = PollerMessagesPendingLocalityConnection(connectionOID, includeUncompleted);
                if (!found)
                {
                    // Message for locality ?
                    found = PollerMessagesPendingLocality(localityOID, includeUncompleted);
                }
            }
            if (!found)
            {
                // Message for KPunkt ?
                found = PollerMessagePendingControlUnit(localityOID, kpunktOID, includeUncompleted);
            }
            return found;
        }

        public void CompleteAllMessages()
        {
            m_PollerMessages.CompleteAllMessages();
        }

        public void RemoveUncompletedMessages()
        {
            m_PollerMessages.RemoveUncompletedMessages();
        }

        public IEnumerable<dbPollerMessage> GetDeleteKeyMessages(long localityOid, long controlPointOid)
        {
            return m_PollerMessages.GetAllMessagesOfType(localityOid, controlPointOid, PollerMessageType.eDeleteKey);
        }

        public IEnumerable<dbPollerMessage> GetCreateKeyMessages(long localityOid, long controlPointOid)
        {
            return m_PollerMessages.GetAllMessagesOfType(localityOid, controlPointOid, PollerMessageType.eCreateKey);
        }

       

        /// <summary>
        /// Removes at most one message: the first for the connection, otherwise the first for the
        /// locality, otherwise the first for the control point. default(long), which is 0, selects
        /// the entries without a control point, matching the lookups that pass 0.
        /// </summary>
        public void RemoveMessage(long connectionOID, long localityOID, long kPunktOID)
        {
            // Hvis den aktuelle forbindelse har en besked i bufferen, slet den
            if (!m_PollerMessages.RemoveFirstMessage(connectionOID, default(long)))
            {
                // Hvis den aktuelle lokalitet har en besked i bufferen, slet den
                if (!m_PollerMessages.RemoveFirstMessage(localityOID, default(long)))
                {
                    // Slet evt. beskeder for aktuelle kpunkt
                    m_PollerMessages.RemoveFirstMessage(localityOID, kPunktOID);
                }
            }
        }

        public void RemoveMessage(dbPollerMessage message)
        {
            m_PollerMessages.RemoveMessage(message);
        }

        public void RemoveMessageRange(IEnumerable<dbPollerMessage> messagesToDelete)
        {
            m_PollerMessages.RemoveMessageRange(messagesToDelete);
        }

        /// <summary>
        /// Discards every buffered message without saving, unlike Stop.
        /// </summary>
        public void EmptyPollerMessageBuffer()
        {
            m_PollerMessages = new PollerMessagesContainer();
        }

        /// <summary>
        /// Saves a snapshot list of all buffered messages. The buffer itself is not cleared here.
        /// </summary>
        public void Stop()
        {
            var messages = m_PollerMessages.GetAllMessages().ToList();
            ServerController.ServerComponents.DataRepository.SavePollerMessages(messages);
        }
        private bool GetMessageForControlUnit(long localityOid, LDControlPoint controlPoint, out dbPollerMessage message)
        {
            bool found = false;
            message = null;
            // For a control point that is not online, nothing is returned and its messages stay in
            // the buffer.
            if (controlPoint.IsOnline()) // Hvis status == Online eller OnlineNyMedie
            {
                // Create-key and delete-key messages are filtered out here. They are fetched
                // separately through GetCreateKeyMessages and GetDeleteKeyMessages.
                List<dbPollerMessage> controlPointMessages = m_PollerMessages.GetMessagesForConnectionAndLocalityAndControlPoint(localityOid, controlPoint.OID)
                    .Where(x => x.Type != PollerMessageType.eCreateKey && x.Type != PollerMessageType.eDeleteKey).ToList();
                if (controlPointMessages.Count > 0)
                {
                    message = controlPointMessages[0];
                    found = true;
                }
            }
            return found;
        }

        private bool GetMessageForLocality(long oid, out dbPollerMessage message)
        {
            bool found = false;
            // Control point 0 selects messages for this OID that have no control point. The
            // connection lookup reuses this method with the connection OID, so connection and
            // locality OIDs are looked up in the same way.
            var localityMessages = m_PollerMessages.GetMessagesForConnectionAndLocalityAndControlPoint(oid, 0).ToList();
            if (localityMessages.Count > 0)
            {
                message = localityMessages[0];
                found = true;
            }
            else
                message = null;
            return found;
        }

        private bool GetMessageForLocalityConnection(long connectionOID, out dbPollerMessage message)
        {
            return GetMessageForLocality(connectionOID, out message);
        }

        private bool PollerMessagesPendingLocalityConnection(long oid, bool includeUncompleted)
        {
            return PollerMessagesPendingLocality(oid, includeUncompleted);
        }

        private bool PollerMessagePendingControlUnit(long localityOID, long kpunktOID,
            bool includeUncompleted)
        {
            bool found = false;
            var controlPointMessages = m_PollerMessages.GetMessagesForConnectionAndLocalityAndControlPoint(localityOID, kpunktOID).ToList();
            if (controlPointMessages.Count > 0)
            {
                foreach (dbPollerMessage message in controlPointMessages)
                {
                    // Completed messages always count. Uncompleted ones count only when
                    // includeUncompleted is true, and the loop stops at the first match.
                    if (message.Completed || includeUncompleted)
                    {
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        private bool PollerMessagesPendingLocality(long localityOID, bool includeUncompleted)
        {
            bool found = false;
            var localityMessages = m_PollerMessages.GetMessagesForConnectionAndLocalityAndControlPoint(localityOID, 0).ToList();
            if (localityMessages.Count > 0)
            {
                foreach (dbPollerMessage message in localityMessages)
                {
                    if (message.Completed || includeUncompleted)
                    {
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

    }
}
