/*
 * Describes one database update step, tagged with a database type and a revision timestamp. It
 * reports whether a transaction scope applies and with what timeout. It receives its
 * business-layer factory through SetDependencies, and Execute runs it.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    internal interface IDatabaseUpdate
    {
        DatabaseType DatabaseType { get; }
        DateTime Revision { get; }
        bool UseTransactionScope { get; }
        TimeSpan TransactionTimeout { get; }

        void SetDependencies(IBusinessLayerFactory bizLayerFactory);
        void Execute();
    }
}
