/*
 * Serves as the base for business-layer repository wrappers: it sets the culture, holds the data
 * layer, system status and persistence factories that subclasses use, and checks whether a
 * database is attached. VerifyDatabase maps the requested database to the attachment status from
 * the system status and passes it to VerifyDatabaseAttachment, which returns the flag or throws.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers
{
    using Syvoto.SharedLibrary.Sql;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.DefaultData;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

    public abstract class DataRepositoryBaseWrapper : IDataRepositoryBaseWrapper
    {
        protected DataRepositoryBaseWrapper(
            IDataRepositoryBase dataLayerBase,
            ISystemStatus systemStatus)
        {
            // it is very important that this is set up, because some data repository accesses
            // are done from client side with different cultur info than then the one set
            // in web.conf
            ULCulture.Set();

            // Subclasses reach their concrete layer by casting this reference to their own
            // repository interface.
            this.DataLayerBase = dataLayerBase;
            this.SystemStatus = systemStatus;
            this.PersistFactories = new PersistenceFactories(true);
            this.DefaultDomData = new DefaultDOMData();
        }

        protected IDataRepositoryBase DataLayerBase { get; private set; }

        protected ISystemStatus SystemStatus { get; private set; }

        protected IPersistenceFactories PersistFactories { get; private set; }

        protected IDefaultDOMData DefaultDomData { get; private set; }

        public bool VerifyDatabase(DatabaseType database, bool throwExceptionOnFailed = true)
        {
            // With no status available, the check runs with Unknown, which is not OK, so it fails
            // and throws when throwExceptionOnFailed is set.
            if (this.SystemStatus.SystemStatus == null)
            {
                return this.VerifyDatabaseAttachment(database, SystemInfoItemStatus.Unknown, throwExceptionOnFailed);
            }

            if (database == DatabaseType.LogDB)
            {
                return this.VerifyDatabaseAttachment(database, this.SystemStatus.SystemStatus.Info.LogDBAttachment, throwExceptionOnFailed);
            }
            if (database == DatabaseType.DataDB)
            {
                return this.VerifyDatabaseAttachment(database, this.SystemStatus.SystemStatus.Info.DataDBAttachment, throwExceptionOnFailed);
            }

            // Any database other than LogDB and DataDB returns false without throwing, whatever
            // throwExceptionOnFailed says.
            return false;
        }

        private bool VerifyDatabaseAttachment(DatabaseType database, SystemInfoItemStatus status, bool throwExceptionOnFailed)
        {
            bool isOk = status == SystemInfoItemStatus.OK;
            // The record always carries Failed_DataManipulation and the not-attached message with
            // the database's logical name; it is built on every call but used only when the throw
            // condition holds.
            var persistInfo = this.PersistFactories.PersistInfo.Get(
                UniLockDBResultEnums.Failed_DataManipulation,
                PersistenceAction.VERIFY_DATABASE,
                this.PersistFactories.MessageInfo.Get(UnilockResources.DATA_MANIPULATION_MESSAGE_DATABASE_NOT_ATTACHED, UTDatabase.Instance.DbNameInfo.GetLogicalName(database)),
                this.PersistFactories.MessageInfo.Get("VerifyDatabaseAttachment  database={0}  status={1}", database, status));

            // With throwExceptionOnFailed false the caller gets only the flag; for example, status
            // Unknown returns false.
            DataManipulationException.ThrowConditional(throwExceptionOnFailed && !isOk, persistInfo);

            return isOk;
        }
    }
}
