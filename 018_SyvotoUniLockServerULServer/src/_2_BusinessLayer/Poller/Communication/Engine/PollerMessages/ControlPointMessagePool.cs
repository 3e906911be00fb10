using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine.PollerMessages
{
    /// <summary>
    /// Contains all pending poller messages for a single control point object
    /// </summary>
    internal class ControlPointMessagePool
    {
        /// <summary>
        /// Once the count of queued add/remove person messages for a control point reaches this,
        /// new ones are folded into one SendAllMatrix message.
        /// </summary>
        private const int LimitAddRemoveMessages = 250;
        private List<dbPollerMessage> m_Messages;

        public ControlPointMessagePool()
        {
            m_Messages = new List<dbPollerMessage>();
        }

        /// <summary>
        /// Returns false when the message was dropped as a duplicate or folded into an existing or
        /// replacement message; the caller then must not treat it as queued.
        /// </summary>
        internal bool Add(dbPollerMessage message)
        {
            var addMessage = ShouldAddMessage(message);
            if (addMessage)
            {
                m_Messages.Add(message);
            }

            return addMessage;
        }

        /// <summary>
        /// Messages are sent in insertion order, so index 0 is the one currently being sent;
        /// returns false on an empty list.
        /// </summary>
        internal bool RemoveFirstMessage()
        {
            bool wasRemoved = false;
            if (m_Messages.Count > 0)
            {
                m_Messages.RemoveAt(0);
                wasRemoved = true;
            }

            return wasRemoved;
        }

        internal bool RemoveMessage(dbPollerMessage message)
        {
            return m_Messages.Remove(message);
        }

        /// <summary>
        /// Walks by index and only advances when nothing was removed, so each element is checked
        /// once while the list shrinks.
        /// </summary>
        internal void RemoveUncompletedMessages()
        {
            var index = 0;
            while (index < m_Messages.Count)
            {
                if (!m_Messages[index].Completed)
                {
                    m_Messages.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
        }

        internal void CompleteAllMessages()
        {
            foreach (var message in m_Messages)
            {
                message.CompleteMessage();
            }
        }

        /// <summary>
        /// Returns the live list, not a copy; callers that change it change the pool.
        /// </summary>
        internal List<dbPollerMessage> GetAllMessages()
        {
            return m_Messages;
        }

        internal int NumberOfMessages => m_Messages.Count;

        /// <summary>
        /// Runs before the new message is appended, so every removal here only affects messages
        /// already queued.
        /// </summary>
        private bool ShouldAddMessage(dbPollerMessage message)
        {
            var addMessage = true;

            // Delete or send time table can be the first and last message in a sequence from the controlpoint
            if (message.Type == PollerMessageType.DeleteSpecialTimeTable ||
                message.Type == PollerMessageType.SendSpecialTimeTable)
            {
                // May drop the new message when a ClearSpecialTimeTable for the same control point
                // is queued, and may rewrite its Type and ObjectOID.
                addMessage = RemoveExistingSimilarSendAndDeleteTimeTableMessages(message);
            }
            // Security level messages should be the only messages of this type to each controlpoint
            else if (message.Type == PollerMessageType.SecurityLevel)
            {
                // The new security level is always added after older ones for the control point
                // are cleared, so only the latest remains.
                RemoveExistingSecurityLevelMessagesToSameControlPoint(message);
            }
            else
            {
                // The flags are checked in priority order: a matching remove, then a matching add,
                // then the size limit.
                var result = CheckForSameOrTooManyAddRemoveMessages(message);
                addMessage = result.AddMessage;

                if (result.RemoveExistingAddAndRemoveMessages)
                {
                    RemoveExistingAddRemovePersonMessages(message);
                }
                else if (result.RemoveExistingAddMessages)
                {
                    RemoveExistingAddPersonMessages(message);
                }
                else if (result.NumberOfAddRemoveMessages >= LimitAddRemoveMessages)
                {
                    // The incoming message object itself becomes the SendAllMatrix entry, so false
                    // is returned to stop a second append.
                    ReplaceAddRemovePersonWithSendAll(message);
                    addMessage = false;
                }
            }

            return addMessage;
        }

        /// <summary>
        /// Scans existing messages once and stops at the first decisive match; the count only
        /// includes add/remove messages seen before that point.
        /// </summary>
        private CheckMessagesResult CheckForSameOrTooManyAddRemoveMessages(dbPollerMessage message)
        {
            CheckMessagesResult checkResult = new CheckMessagesResult();
            checkResult.AddMessage = true;

            foreach (var existingMessage in m_Messages)
            {
                // Only person add/remove messages are counted and merged; every other type falls
                // through to the plain duplicate check.
                if (message.Type == PollerMessageType.RemovePersonMatrix ||
                    message.Type == PollerMessageType.AddPersonMatrix)
                {
                    // Not adding new messages if a send all message is already in the queue 
                    if (existingMessage.Type == PollerMessageType.SendAllMatrix)
                    {
                        checkResult.AddMessage = false;
                        break;
                    }

                    // if there is already a delete or add person, the new should only be added
                    // if there is a add person thats going to be deleted or vice versa
                    if (existingMessage.Type != PollerMessageType.RemovePersonMatrix &&
                        existingMessage.Type != PollerMessageType.AddPersonMatrix)
                    {
                        continue;
                    }

                    // A same message here means same type, control point, object and key code, so
                    // an add only matches an add and a remove only matches a remove.
                    if (IsSameMessage(existingMessage, message))
                    {
                        // Always add if there is already a remove message to this persons key.
                        if (message.Type == PollerMessageType.RemovePersonMatrix)
                        {
                            // A repeated remove clears all queued adds and removes for that
                            // person, and the new remove is then appended last.
                            checkResult.RemoveExistingAddAndRemoveMessages = true;
                            break;
                        }

                        // Always add if there is already an add message to this persons key.
                        if (message.Type != PollerMessageType.AddPersonMatrix)
                        {
                            break;
                        }

                        // A repeated add drops the queued copies so the new add moves to the end
                        // of the queue.
                        checkResult.RemoveExistingAddMessages = true;
                        break;
                    }

                    // There is a limit to the number of add or remove messages that the controlpoint can handle
                    // at the same time. If that limit is exceeded, a SendAll message is sent to start the sequence 
                    // of all the keys again.
                    if (checkResult.NumberOfAddRemoveMessages++ <= LimitAddRemoveMessages)
                    {
                        continue;
                    }

                    break;
                }

                // Do not add a message if the same one already exist in the queue
                if (!IsSameMessage(existingMessage, message))
                {
                    continue;
                }

                checkResult.AddMessage = false;
                break;
            }

            return checkResult;
        }

        /// <summary>
        /// Removes add/remove person messages for every control point in this pool, not just the
        /// one in the message.
        /// </summary>
        private void ReplaceAddRemovePersonWithSendAll(dbPollerMessage message)
        {
            // Do not add new message to this controlpoint if more messages are in the queue than allowed,
            // instead, remove all addperson messages and  replace it with a send all message 
            m_Messages = m_Messages
                .Where(x => x.Type != PollerMessageType.AddPersonMatrix && x.Type != PollerMessageType.RemovePersonMatrix)
                .ToList();

            // Mutates the caller's message; after this its Type no longer matches what was passed
            // in.
            message.Type = PollerMessageType.SendAllMatrix;
            m_Messages.Add(message);
        }

        private void RemoveExistingAddRemovePersonMessages(dbPollerMessage message)
        {
            var index = 0;
            while (index < m_Messages.Count)
            {
                var existingMessage = m_Messages[index];

                // if there is an existing message with same control point and user, delete it.
                if ((existingMessage.Type == PollerMessageType.RemovePersonMatrix ||
                     existingMessage.Type == PollerMessageType.AddPersonMatrix) &&
                    existingMessage.ControlPointOID == message.ControlPointOID &&
                    existingMessage.ObjectOID == message.ObjectOID)
                {
                    m_Messages.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
        }

        private void RemoveExistingAddPersonMessages(dbPollerMessage message)
        {
            var index = 0;
            while (index < m_Messages.Count)
            {
                var existingMessage = m_Messages[index];

                // if there is an existing message with same control point and user, delete it.
                if (existingMessage.Type == PollerMessageType.AddPersonMatrix &&
                    existingMessage.ControlPointOID == message.ControlPointOID &&
                    existingMessage.ObjectOID == message.ObjectOID)
                {
                    m_Messages.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
        }

        /// <summary>
        /// Returns false only when a ClearSpecialTimeTable for the control point is queued; in that
        /// case removals already made before it in the scan stay removed.
        /// </summary>
        private bool RemoveExistingSimilarSendAndDeleteTimeTableMessages(dbPollerMessage message)
        {
            var addMessage = true;
            var index = 0;
            while (index < m_Messages.Count)
            {
                var existingMessage = m_Messages[index];

                // Remove existing send/delete for same timeformat.
                if ((existingMessage.Type == PollerMessageType.DeleteSpecialTimeTable ||
                     existingMessage.Type == PollerMessageType.SendSpecialTimeTable) &&
                    existingMessage.ControlPointOID == message.ControlPointOID &&
                    existingMessage.SecondOID == message.SecondOID)
                {
                    m_Messages.RemoveAt(index);
                    // When a general send replaces a send or delete with a different ObjectOID, it
                    // takes over that ObjectOID so the specific identifiers are not lost.
                    if (message.Type == PollerMessageType.SendSpecialTimeTable && existingMessage.ObjectOID != message.ObjectOID)
                    {
                        // replace a "send all timetables in timeformat" with the specific time tables (localy existing unique idents)
                        message.Type = PollerMessageType.SendSpecialTimeTableUIDs;
                        message.ObjectOID = existingMessage.ObjectOID;
                    }
                }
                // Remove existing send/delete for same timetable and timeformat.
                else if (existingMessage.Type == PollerMessageType.SendSpecialTimeTableUIDs &&
                         existingMessage.ControlPointOID == message.ControlPointOID &&
                         existingMessage.SecondOID == message.SecondOID)
                {

                    m_Messages.RemoveAt(index);
                }
                // Scheduled clear existing messages to controlpoint, only need the last "delete timeperiod"-message.
                else if (existingMessage.Type == PollerMessageType.ClearSpecialTimeTable &&
                         existingMessage.ControlPointOID == message.ControlPointOID)
                {
                    // The break leaves later time table messages in place, since the clear
                    // supersedes the new one.
                    addMessage = false;
                    break;
                }
                else
                {
                    index++;
                }
            }

            return addMessage;
        }

        private void RemoveExistingSecurityLevelMessagesToSameControlPoint(dbPollerMessage message)
        {
            // if a new SecurityLevel message is added, remove all other security level messages to the same controlpoint
            // so the new security level replace all the old ones.

            var index = 0;
            while (index < m_Messages.Count)
            {
                var existingMessage = m_Messages[index];

                // if there is an existing security level message to the same control point, delete it.
                if (existingMessage.Type == PollerMessageType.SecurityLevel &&
                    existingMessage.ControlPointOID == message.ControlPointOID)
                {
                    m_Messages.RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
        }

        /// <summary>
        /// Two messages are equal when type, control point, object and key code all match; other
        /// fields are ignored.
        /// </summary>
        private bool IsSameMessage(dbPollerMessage existingMessage, dbPollerMessage newMessage)
        {
            return existingMessage.Type == newMessage.Type &&
                   existingMessage.ControlPointOID == newMessage.ControlPointOID &&
                   existingMessage.ObjectOID == newMessage.ObjectOID &&
                   existingMessage.KeyCode == newMessage.KeyCode;
        }

        private class CheckMessagesResult
        {
            public bool AddMessage;
            public bool RemoveExistingAddMessages;
            public bool RemoveExistingAddAndRemoveMessages;
            public int NumberOfAddRemoveMessages;

            public CheckMessagesResult()
            {
                // Defaults to not adding; the check explicitly sets AddMessage to true before
                // scanning.
                AddMessage = false;
                RemoveExistingAddMessages = false;
                RemoveExistingAddAndRemoveMessages = false;
                NumberOfAddRemoveMessages = 0;
            }
        }
    }
}
