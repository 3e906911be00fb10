/*
 * Groups one locality's pending poller messages by control point id, giving each control point its
 * own ControlPointMessagePool that applies the queueing rules. Lookups create a pool on demand,
 * but a pool is kept only once a message is accepted into it, and RemoveFirstMessage drops it
 * again when it empties it. The class takes no lock of its own; PollerMessagesContainer calls it
 * from inside its lock.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine.PollerMessages
{
    /// <summary>
    /// Contains all pending poller messages for a single locality
    /// </summary>
    internal class LocalityMessagePool
    {
        /// <summary>
        /// Keyed by ControlPointOID; each value holds that control point's messages in queue order.
        /// </summary>
        private readonly Dictionary<long, ControlPointMessagePool> m_Messages;

        public LocalityMessagePool()
        {
            m_Messages = new Dictionary<long, ControlPointMessagePool>();
        }

        internal bool AddMessage(dbPollerMessage message)
        {
            ControlPointMessagePool messagePool = GetControlPointMessagePool(message.ControlPointOID);
            // A false result can still leave existing messages in the pool removed or replaced by
            // the control point rules.
            bool added = messagePool.Add(message);

            if (added)
            {
                // Inserts a new pool from GetControlPointMessagePool; for an existing key it
                // writes back the same reference.
                m_Messages[message.ControlPointOID] = messagePool;
            }

            return added;
        }

        internal bool RemoveFirstMessage(long kpunktOID)
        {
            bool wasRemoved = false;
            if (m_Messages.TryGetValue(kpunktOID, out ControlPointMessagePool messagePool))
            {
                wasRemoved = messagePool.RemoveFirstMessage();
                // Dropping the empty pool means the control point no longer appears as a key.
                if (messagePool.NumberOfMessages == 0)
                {
                    m_Messages.Remove(kpunktOID);
                }
            }

            return wasRemoved;
        }

        internal void RemoveUncompletedMessages()
        {
            foreach (var pool in m_Messages.Values)
            {
                pool.RemoveUncompletedMessages();
            }
        }

        internal bool RemoveMessage(dbPollerMessage message)
        {
            bool removed = false;
            if (m_Messages.TryGetValue(message.ControlPointOID, out var messagePool))
            {
                removed = messagePool.RemoveMessage(message);
            }

            return removed;
        }

        internal void CompleteAllMessages()
        {
            foreach (var messagePool in m_Messages.Values)
            {
                messagePool.CompleteAllMessages();
            }
        }

        /// <summary>
        /// Builds a new list holding the same message objects, so changing the list leaves the
        /// pools untouched.
        /// </summary>
        internal List<dbPollerMessage> GetAllMessages()
        {
            List<dbPollerMessage> messages = new List<dbPollerMessage>();
            
            foreach (var messagePool in m_Messages.Values)
            {
                messages.AddRange(messagePool.GetAllMessages());
            }

            return messages;
        }

        internal IEnumerable<dbPollerMessage> GetMessagesForControlPoint(long controlPointOID)
        {
            List<dbPollerMessage> messages = new List<dbPollerMessage>();
            if (m_Messages.TryGetValue(controlPointOID, out var messagePool))
            {
                // This is the pool's own list, not a copy, so it reflects later changes; the
                // container copies it with ToList under its lock.
                messages = messagePool.GetAllMessages();
            }

            return messages;
        }

        internal int NumberOfMessages
        {
            get
            {
                int count = 0;
                foreach (var messagePool in m_Messages.Values)
                {
                    count += messagePool.NumberOfMessages;
                }

                return count;
            }
        }


        /// <summary>
        /// An unknown id yields a new empty pool that is not stored, so reads and removals on it
        /// find nothing and the dictionary does not grow.
        /// </summary>
        private ControlPointMessagePool GetControlPointMessagePool(long controlPointOID)
        {
            if (!m_Messages.TryGetValue(controlPointOID, out ControlPointMessagePool messagePool))
            {
                messagePool = new ControlPointMessagePool();
            }

            return messagePool;
        }
    }
}
