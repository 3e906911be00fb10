/*
 * Binds the shared update factory to the log database, passing it DatabaseType.Log, the
 * LogDbUpdate base type and the business layer factory.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class LogDbUpdateFactory : DatabaseUpdateFactory
    {
        #region Constructors

        public LogDbUpdateFactory(IBusinessLayerFactory bizLayerFactory) : base(DatabaseType.Log, typeof(LogDbUpdate), bizLayerFactory) { }

        #endregion
    }
}
