using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement
{
    /// <summary>
    /// Interface which declares all C# methods which correspond to JS signalr methods. All method calls in C# is translated to JS method calls 
    /// </summary>
    public interface IIntegrationClient
    {
        /// <summary>
        /// Each method here is invoked on the browser under the same name; renaming one breaks the
        /// matching JavaScript handler.
        /// </summary>
        void ObjectUpdated(SetupEventDto obj);
        void ObjectStatusUpdated(object obj);
        void AreaPersonChanged(OperationAreaPersonChangedDto person);
        void AreaChanged(OperationAreaChangedDto area);
        void LogReceived(LogDto log);
        /// <summary>
        /// Sends only the ids of the cleared log entries, not the full entries.
        /// </summary>
        void AlarmsCleared(IEnumerable<long> logIds);
    }
}
