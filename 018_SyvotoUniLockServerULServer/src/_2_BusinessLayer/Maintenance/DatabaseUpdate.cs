/*
 * Abstract base for one schema or data update against a given database type. Subclasses supply
 * DatabaseType and Execute. The constructors choose whether a transaction scope is used and set
 * its timeout; the defaults are a scope and one minute. Without an explicit revision, the revision
 * comes from GetRevisionFromClassName. SetDependencies must be called before Execute touches
 * SchemaManipulator or RawDataLayerWrapped, because both read the factory it stores and would
 * otherwise throw a NullReferenceException. The wrapped raw repository is created on first use and
 * cached, while the schema manipulator is fetched from the factory chain on each access.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    using System;

    using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;

    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Maintenance.Wrappers;

    internal abstract partial class DatabaseUpdate : IDatabaseUpdate
    {
        private IBusinessLayerFactory m_BizLayerFactory;
        private IRawDataRepositoryWrapper m_RawDataLayerWrapped;

        /// <summary>
        /// Only the constructors without a revision argument come through here, so the revision is
        /// taken from the class name.
        /// </summary>
        private DatabaseUpdate(bool useTransactionScope, TimeSpan transactionTimeout)
        {
            Revision = GetRevisionFromClassName();
            UseTransactionScope = useTransactionScope;
            TransactionTimeout = transactionTimeout;
        }

        protected DatabaseUpdate()
            : this(true, TimeSpan.FromMinutes(1))
        {
        }

        protected DatabaseUpdate(DateTime revision)
            : this(revision, true, TimeSpan.FromMinutes(1))
        {
        }

        protected DatabaseUpdate(bool useTransactionScope)
            : this(useTransactionScope, TimeSpan.FromMinutes(1))
        {
        }

        protected DatabaseUpdate(DateTime revision, bool useTransactionScope)
            : this(revision, useTransactionScope, TimeSpan.FromMinutes(1))
        {
        }

        protected DatabaseUpdate(TimeSpan transactionTimeout)
            : this(true, transactionTimeout)
        {
        }

        protected DatabaseUpdate(DateTime revision, TimeSpan transactionTimeout)
            : this(revision, true, transactionTimeout)
        {
        }

        public DateTime Revision { get; }

        public abstract DatabaseType DatabaseType { get; }

        public bool UseTransactionScope { get; }

        public TimeSpan TransactionTimeout { get; }

        protected ISchemaManipulator SchemaManipulator => m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetMaintenanceFactory().GetSchemaManipulator();

        protected IRawDataRepositoryWrapper RawDataLayerWrapped
        {
            get
            {
                // Created lazily from the stored factory and kept. If SetDependencies is called
                // again later, this cached wrapper is not rebuilt.
                return m_RawDataLayerWrapped ?? (m_RawDataLayerWrapped = new RawDataRepositoryWrapper(m_BizLayerFactory.GetDatabaseFactory(), m_BizLayerFactory.GetSystemStatus()));
            }
        }

        public abstract void Execute();

        public virtual void SetDependencies(IBusinessLayerFactory bizLayerFactory)
        {
            m_BizLayerFactory = bizLayerFactory;
        }
    }
}
