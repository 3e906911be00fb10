/*
 * Reports SQL Server information as a SqlServerInfoMessage.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring
{
    public interface ISqlServerMonitor
    {
        SqlServerInfoMessage GetServerInfo();
    }
}
