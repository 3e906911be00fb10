/*
 * Supplies a DatabaseUpdateContainer through Get, tagged with the DatabaseType it serves.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    internal interface IDatabaseUpdateFactory
    {
        DatabaseType DatabaseType { get; }
        DatabaseUpdateContainer Get();
    }
}
