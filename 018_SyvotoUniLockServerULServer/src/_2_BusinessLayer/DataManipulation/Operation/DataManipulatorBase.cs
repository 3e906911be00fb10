/*
 * Gives data manipulators a common base that stores the business-layer factory and reaches every
 * other service through it. Most properties are expression-bodied and walk the factory chain on
 * each read, so they return whatever the factory supplies at that moment. Only the wrapped data
 * repository and the activity-log factory are built on first read and then cached in private
 * fields. The constructor also calls ULCulture.Set and creates a persistence factory set and a
 * transaction-scope factory for each instance.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Wrappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogEntryFactory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Abstract, so it is used only through derived manipulators, which pass their business-layer
    /// factory to the protected constructor.
    /// </summary>
    public abstract class DataManipulatorBase
    {
        #region Ctor.
        #region -  Ctor
        /// <summary>
        /// ULCulture.Set is called first, so it runs before any derived-class constructor body.
        /// PersistenceFactories and TransactionScopeFactory are created new for each manipulator
        /// and are not shared between instances.
        /// </summary>
        protected DataManipulatorBase(IBusinessLayerFactory bizLayerFactory)
        {
            ULCulture.Set();
            BizLayerFactory = bizLayerFactory;
            PersistFactories = new PersistenceFactories(true);
            TransactionScopeFactory = new TransactionScopeFactory();
        }
        #endregion

        #endregion

        #region Properties
        #region -  DataLayer
        /// <summary>
        /// Walks from the database factory through the data-layer and operation factories on every
        /// read. No result is cached.
        /// </summary>
        protected _3_DataLayer.DataManipulation.Operation.IDataRepository DataLayer => DatabaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator();
        #endregion

        #region -  DataLayerWrapped
        /// <summary>
        /// Built on first read with the DatabaseFactory and SystemStatus current at that moment,
        /// then reused. A later change in what the factory returns does not reach the cached
        /// wrapper.
        /// </summary>
        protected IDataRepositoryWrapper DataLayerWrapped => m_DataLayerWrapped ?? (m_DataLayerWrapped = new DataRepositoryWrapper(DatabaseFactory, SystemStatus));
        #endregion

        #region -  BizLayerFactory
        protected IBusinessLayerFactory BizLayerFactory { get; }
        #endregion

        #region -  ServerToClientMessageHandler
        /// <summary>
        /// Like the poller-related properties below, it asks the business-layer factory again on
        /// every read.
        /// </summary>
        protected IServerToClientMessageHandler ServerToClientMessageHandler => BizLayerFactory.GetServerToClientMessageHandler();
        #endregion

        #region -  DatabaseFactory
        protected IDatabaseFactory DatabaseFactory => BizLayerFactory.GetDatabaseFactory();
        #endregion

        #region -  SystemStatus
        protected ISystemStatus SystemStatus => BizLayerFactory.GetSystemStatus();
        #endregion

        #region -  PollerFactory
        protected IPollerFactory PollerFactory => BizLayerFactory.GetPollerFactory();
        #endregion

        #region -  IsEngineAvailable
        /// <summary>
        /// Reads the poller factory's flag, so callers can test it before using Engine.
        /// </summary>
        protected bool IsEngineAvailable => PollerFactory.IsEngineAvailable;
        #endregion

        #region -  Engine
        protected IPollerEngine Engine => PollerFactory.GetPollerEngine();
        #endregion

        #region -  ObjectUpdaterHandler
        protected IObjectUpdaterHandler ObjectUpdaterHandler => PollerFactory.GetObjectUpdaterHandler();
        #endregion

        #region -  PollerObjects
        protected IPollerObjects PollerObjects => PollerFactory.GetPollerObjects();
        #endregion

        #region -  PollerObjectUpdater
        protected IPollerObjectsUpdater PollerObjectsUpdater => PollerFactory.GetPollerObjectsUpdater();
        #endregion

        #region -  PollerObjectFinder
        protected IPollerObjectsFinder PollerObjectsFinder => PollerFactory.GetPollerObjectsFinder();
        #endregion

        #region -  PollerMessageHandler
        protected IPollerMessageHandler PollerMessageHandler => PollerFactory.GetPollerMessageHandler();
        #endregion
        #region -  PersistFactories
        /// <summary>
        /// Set only by the constructor; ObjectInfo below reads through it.
        /// </summary>
        protected IPersistenceFactories PersistFactories { get; private set; }
        #endregion

        #region -  ObjectInfo
        protected Common.CommonClassLib.PersistenceInfo.IPersistenceObjectInfoFactory ObjectInfo => PersistFactories.ObjectInfo;
        #endregion

        #region -  TransactionScopeFactory
        protected ITransactionScopeFactory TransactionScopeFactory { get; private set; }
        #endregion

        #region -  ActivityLogPCFactory
        /// <summary>
        /// Cached like DataLayerWrapped. The first read evaluates DataManipulation and
        /// ActivityLogHandler, so the cast inside DataManipulation must succeed by that point.
        /// </summary>
        protected IActivityLogPCFactory ActivityLogPcFactory => m_ActivityLogPcFactory ?? (m_ActivityLogPcFactory = new ActivityLogPCFactory(DataManipulation, ActivityLogHandler));
        #endregion

        #region -  ActivityLogHandler
        protected IActivityLogHandler ActivityLogHandler => BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler();
        #endregion
        #region -  DataManipulation
        /// <summary>
        /// Casts the database factory's data-manipulation factory to the internal handler interface
        /// that DataManipulationHandler implements. An object that does not implement it makes this
        /// throw InvalidCastException.
        /// </summary>
        internal IDataManipulationHandlerInternal DataManipulation => (IDataManipulationHandlerInternal)DatabaseFactory.GetDataManipulationFactory();
        #endregion
        #endregion

        #region Private
        /// <summary>
        /// Backing fields for the two cached properties; null until their first read.
        /// </summary>
        private IDataRepositoryWrapper m_DataLayerWrapped;
        private IActivityLogPCFactory m_ActivityLogPcFactory;
        #endregion
    }    
}
