/*
 * Holds one poller's pending messages in two levels, first by LocalityOID and then by
 * ControlPointOID, for callers that may run on different threads. Every public method locks
 * m_PollerMessages before touching any pool, so adds, removals and reads are serialized and the
 * lower pools need no locks of their own. Reads hand back new lists filled under the lock, so
 * callers can enumerate them after it is released. A locality is stored only once a message is
 * first accepted for it.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine.PollerMessages
{
    /// <summary>
    /// Contains all pending poller messages to control points for a single poller
    /// </summary>
    public class PollerMessagesContainer
    {
        /// <summary>
        /// Also serves as the lock object for the whole container.
        /// </summary>
        private readonly Dictionary<long, LocalityMessagePool> m_PollerMessages;

        public PollerMessagesContainer()
        {
            m_PollerMessages  = new Dictionary<long, LocalityMessagePool>();
        }

        public int NumberOfMessages{
            get
            {
                int count = 0;
                lock (m_PollerMessages)
                {
                    // Each locality adds up its control point pools' counts, so this walks every
                    // pool on each call.
                    count += m_PollerMessages.Values.Sum(localities => localities.NumberOfMessages);
                }

                return count;
            }
        }

        public bool AddMessage(dbPollerMessage message)
        {
            bool added;
            lock (m_PollerMessages)
            {
                LocalityMessagePool messagePool = GetMessagesForLocality(message.LocalityOID);
                added = messagePool.AddMessage(message);

                // If the control point rules reject the message, a locality seen for the first
                // time is not stored and no empty pool is left behind.
                if (added)
                {
                    m_PollerMessages[message.LocalityOID] = messagePool;
                }
            }

            return added;
        }

        public bool RemoveFirstMessage(long localityOID, long kpunktOID)
        {
            bool wasRemoved;
            lock (m_PollerMessages)
            {
                // An unknown locality gives a throwaway empty pool, so the call returns false
                // without adding an entry.
                LocalityMessagePool messagePool = GetMessagesForLocality(localityOID);
                wasRemoved = messagePool.RemoveFirstMessage(kpunktOID);
            }

            return wasRemoved;
        }

        public bool RemoveMessage(dbPollerMessage message)
        {
            bool wasRemoved;

            lock (m_PollerMessages)
            {
                LocalityMessagePool messagePool = GetMessagesForLocality(message.LocalityOID);
                wasRemoved = messagePool.RemoveMessage(message);
            }

            return wasRemoved;
        }

        public void RemoveUncompletedMessages()
        {
            lock (m_PollerMessages)
            {
                foreach (var messagePool in m_PollerMessages.Values)
                {
                    messagePool.RemoveUncompletedMessages();
                }
            }
        }

        public void RemoveMessageRange(IEnumerable<dbPollerMessage> messagesToDelete)
        {
            lock (m_PollerMessages)
            {
                // Return values are ignored, so messages that are not queued are skipped without
                // error.
                foreach (var message in messagesToDelete)
                {
                    LocalityMessagePool messagePool = GetMessagesForLocality(message.LocalityOID);
                    messagePool.RemoveMessage(message);
                }
            }
        }

        public void CompleteAllMessages()
        {
            lock (m_PollerMessages)
            {
                foreach (var messagePool in m_PollerMessages.Values)
                {
                    messagePool.CompleteAllMessages();
                }
            }
        }

        /// <summary>
        /// <para>Gets all messages of a specific type for a controlpoint on a locality</para>
        /// <para>Example: messages.GetAllMessagesOfType(1, 1, PollerMessageType.SendSpecialTimeTableUIDs);</para>
        /// </summary>
        public IEnumerable<dbPollerMessage> GetAllMessagesOfType(long localityOid, long controlPointOid, PollerMessageType messageType)
        {
            // The filter runs lazily on the copied list, outside the lock, so it sees the messages
            // as they were when the copy was made.
            return GetMessagesForConnectionAndLocalityAndControlPoint(localityOid, controlPointOid)
                .Where(mes => mes.Type == messageType);
        }

        public IEnumerable<dbPollerMessage> GetMessagesForConnectionAndLocalityAndControlPoint(long localityOID, long controlPointOID)
        {
            List<dbPollerMessage> messages;
            lock (m_PollerMessages)
            {
                LocalityMessagePool messagePool = GetMessagesForLocality(localityOID);
                // ToList copies the control point's live list while the lock is held, because the
                // pool goes on changing that list as messages are added and removed.
                messages = messagePool.GetMessagesForControlPoint(controlPointOID).ToList();
            }

            return messages;
        }

        public IEnumerable<dbPollerMessage> GetAllMessages()
        {
            List<dbPollerMessage> messages = new List<dbPollerMessage>();

            lock (m_PollerMessages)
            {
                foreach (var messagePool in m_PollerMessages.Values)
                {
                    messages.AddRange(messagePool.GetAllMessages());
                }
            }

            return messages;
        }

        private LocalityMessagePool GetMessagesForLocality(long localityOID)
        {
            if (!m_PollerMessages.TryGetValue(localityOID, out var messagePool))
            {
                messagePool = new LocalityMessagePool();
            }

            return messagePool;
        }
    }
}
