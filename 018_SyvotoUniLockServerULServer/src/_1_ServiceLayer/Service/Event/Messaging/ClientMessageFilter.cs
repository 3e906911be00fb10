/*
 * Decides for each event whether it reaches a client by comparing the object IDs in its payload
 * with the IDs of the windows the client has registered. SetClientMessageFilter records one ID per
 * window type, and the lock lets registration run alongside filtering. AddMessage first tries the
 * ID match and, failing that, a DAS rule that admits IO events and a compact form of control point
 * results while a DAS window is registered.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging
{
    /// <summary>
    /// Filters out data (xEvent -> EventArgs) being sent from the service because the corresponding windows/popup are not open.
    /// GUID's in EventArgs are compared to stored GUID
    /// If a message isn't filtered,the message is enqueued to EventService BroadcastMessageQueue.
    /// The message received from the queue is dispatched from the ClientEventListner
    /// </summary>
    class ClientMessageFilter
    {
        /// <summary>
        /// Maps each window type to the single object ID it shows; a newer registration for the
        /// same type replaces the older ID, and zero is never stored.
        /// </summary>
        private readonly Dictionary<UniLockObjectType, long> m_ClientWindowsObjects;

        public ClientMessageFilter()
        {
            m_ClientWindowsObjects = new Dictionary<UniLockObjectType, long>(); //(UniLockObjectType, ID());            
        }
        public void SetClientMessageFilter(UniLockObjectType windowType, long oid)
        {
            // An ID of 0 unregisters the window type; removing a type that is not present does
            // nothing.
            if (oid == 0)
            {
                lock (m_ClientWindowsObjects)
                {
                    m_ClientWindowsObjects.Remove(windowType);
                }
            }
            else
            {
                lock (m_ClientWindowsObjects)
                {
                    m_ClientWindowsObjects[windowType] = oid;
                }
            }
        }
        /// <summary>
        /// Check if the object ID in the <paramref name="message "/> according to the list of new objects in the message are one of the objects the view are listing. 
        /// If it is, then the message is added to the list <paramref name="messagesList"/>
        /// If it isnt, the message is removed.
        /// </summary>
        /// <param name="messagesList"></param>
        /// <param name="message"></param>
        public void AddMessage(ref List<ULEventQueueItem> messagesList, ULEventQueueItem message)
        {
            // Example: with a DAS window registered, an IO event whose control point OID is not
            // registered fails the first test but is still added by the DAS rule.
            if (ShouldAddMessage(message))
                messagesList.Add(message);
            else if (AddDASMessageIfProperType(ref message))
                messagesList.Add(message);
        }
        private bool ShouldAddMessage(ULEventQueueItem message)
        {
            // Starts true, so payload types not tested below pass unfiltered.
            bool matchFound = true;

            HashSet<long> oidList;
            lock (m_ClientWindowsObjects)
            {
                // The IDs are copied under the lock so the checks below run on a stable set
                // without holding it.
                oidList = new HashSet<long>(m_ClientWindowsObjects.Values);
            }

            // The checks form an else-if chain, so the first matching type decides; for example,
            // ResultDataIOEvent is tested by its control point OID before the broader
            // IPollerObjectEventData branch is reached.
            if (message.Arguments.PollerData is ResultDataIPUnitSetup)
            {
                var unitData = (ResultDataIPUnitSetup)message.Arguments.PollerData;
                if (!oidList.Contains(unitData.OID) && !oidList.Contains(unitData.ParentOID))
                    matchFound = false;
            }
            else if (message.Arguments.PollerData is FirmwareUpdateState)
            {
                var resultData = (FirmwareUpdateState)message.Arguments.PollerData;
                if (!oidList.Contains(resultData.OID))
                    matchFound = false;
            }
            else if (message.Arguments.PollerData is ResultDataLocalityConnectionIPModem)
            {
                var resultData = (ResultDataLocalityConnectionIPModem)message.Arguments.PollerData;
                if (!oidList.Contains(resultData.OID)
                    && !oidList.Contains(resultData.ParentOID))
                    matchFound = false;
            }
            else if (message.Arguments.PollerData is PollingEvent)
            {
                var pollerData = (PollingEvent)message.Arguments.PollerData;
                // A polling event passes if its object, parent or grandparent is shown; for
                // example, with one window registered at ID 42, ObjectOID 7 with ParentOID 42 is
                // kept.
                if (!oidList.Contains(pollerData.ObjectOID)
                    && !oidList.Contains(pollerData.ParentOID)
                    && !oidList.Contains(pollerData.GrandParentOID))
                    matchFound = false;
            }
            else if (message.Arguments.PollerData is LogEventString)
            {
                var pollerData = (LogEventString)message.Arguments.PollerData;
                if (!oidList.Contains(pollerData.ObjectOID)
                    && !oidList.Contains(pollerData.ParentOID))
                    matchFound = false;
            }
            else if (message.Arguments.PollerData is ResultDataIOEvent)
            {
                var pollerData = (ResultDataIOEvent)message.Arguments.PollerData;
                if (!oidList.Contains(pollerData.ControlPointOid))
                    matchFound = false;
            }
            else if (message.Arguments.PollerData is IPollerObjectEventData)
            {
                var pollerData = (IPollerObjectEventData)message.Arguments.PollerData;
                if (!oidList.Contains(pollerData.OID))
                    matchFound = false;
            }
            else if (message.Arguments.PollerData is LocalityCallStatus)
            {
                var pollerData = (LocalityCallStatus)message.Arguments.PollerData;
                if (!oidList.Contains(pollerData.OID))
                    matchFound = false;
            }
            else if (message.Arguments.PollerData is PollingTimeStatus)
            {
                var pollerData = (PollingTimeStatus)message.Arguments.PollerData;
                if (!oidList.Contains(pollerData.OID))
                    matchFound = false;
            }

            return matchFound;
        }
        /// <summary>
        /// Runs only for messages the ID match rejected, and only while a DAS window is registered,
        /// whatever its ID.
        /// </summary>
        private bool AddDASMessageIfProperType(ref ULEventQueueItem message)
        {
            bool addEvent = false;

            lock (m_ClientWindowsObjects)
            {
                if (!m_ClientWindowsObjects.ContainsKey(UniLockObjectType.DAS))
                    return false;
            }

            if (message.Arguments.PollerData is ResultDataIOEvent)
            {
                addEvent = true;
            }
            else if (message.Arguments.PollerData is ResultDataControlpoint)
            {
                addEvent = true;
                var cpDataResult = (ResultDataControlpoint)message.Arguments.PollerData;
                var compactCheckDataResult = new DASStatusCompactCheck()
                {
                    OID = cpDataResult.OID,
                    DasStatus = cpDataResult.DASStatus
                };
                // Replaces the caller's message through ref, keeping its notification type but
                // carrying only the OID and DAS status, so AddMessage adds this compact item
                // instead of the full result.
                message = new ULEventQueueItem(message.NotificationType, new ULPollerServerEventArgs(compactCheckDataResult));
            }
            return addEvent;
        }
    }
}
