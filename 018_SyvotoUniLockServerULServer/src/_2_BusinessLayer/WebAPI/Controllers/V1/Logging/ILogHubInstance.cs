/*
 * Declares a log hub instance whose members come in pairs: one for a single database log entry and
 * one for a collection of long ids.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging
{
    public interface ILogHubInstance : IHubInstance
    {
        void NotifyClients(dbLogEntry dbLog);
        void NotifyClients(IEnumerable<long> ids);
        void OnLogReceived(dbLogEntry dbLog);
        void OnAlarmsCleared(IEnumerable<long> ids);
    }
}
