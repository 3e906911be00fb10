/*
 * Takes in event queue items and narrows them by a filter of object type and oid. It reports how
 * many items it holds, hands them out through GetMessagesCopy and ends its work on Stop.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging
{
    public interface IClientMessageDispatcher
    {
        void AddMessage(ULEventQueueItem message);

        void SetMessageFilter(UniLockObjectType windowType, long oid);
        
        int GetNumberOfMessages();

        IEnumerable<ULEventQueueItem> GetMessagesCopy();

        void Stop();
    }
}
