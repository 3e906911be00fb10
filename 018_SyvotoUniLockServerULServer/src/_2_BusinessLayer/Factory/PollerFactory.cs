/*
 * Creates and caches the poller-side services on first request, building each from the
 * business-layer factory, the data-layer factory or the Unity container. Setting DatabaseChanged
 * drops the cached engine, so the next GetPollerEngine builds a new engine that receives the new
 * flag value. Start rebuilds the locality numbers and then starts the engine, creating it if
 * needed. Stop only stops an engine that already exists. When poller objects are created, they are
 * subscribed to the client message handler's SendingMessage event, so outgoing client messages
 * also update them.
 */
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Unity;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public class PollerFactory : IPollerFactory
    {
        /// <summary>
        /// Passed into the constructor of each engine that GetPollerEngine creates.
        /// </summary>
        private bool m_DatabaseChanged;
        private readonly IBusinessLayerFactory m_BusinessLayerFactory;
        private readonly IDataLayerFactory m_DataLayerFactory;
        private IPollerEngine m_PollerEngine;
        private IPollerObjects m_PollerObjects;
        private IPollerObjectsFinder m_PollerObjectsFinder;
        private IPollerObjectsUpdater m_PollerObjectsUpdater;
        private ILocalityNumbers m_LocalityNumbers;
        private IDatabaseMaintenanceJobs m_MaintenanceJobs;
        private IObjectUpdaterHandler m_ObjectUpdaterHandler;
        private IPollerMessageHandler m_PollerMessageHandler;

        public PollerFactory(IBusinessLayerFactory businessLayerFactory, IDataLayerFactory dataLayerFactory)
        {
            m_BusinessLayerFactory = businessLayerFactory;
            m_DataLayerFactory = dataLayerFactory;
        }

        public bool DatabaseChanged
        {
            get => m_DatabaseChanged;
            set
            {
                m_DatabaseChanged = value;
                // Clearing the engine forces the next GetPollerEngine to build a new one. The
                // previous instance is only dropped here; it is not stopped.
                m_PollerEngine = null;
            }
        }

        /// <summary>
        /// True only after GetPollerEngine has run since construction or since the last time
        /// DatabaseChanged was set.
        /// </summary>
        public bool IsEngineAvailable => m_PollerEngine != null;

        public IPollerEngine GetPollerEngine()
        {
            if (m_PollerEngine == null)
            {
                // The access-rights repository and manipulator come from the Unity container, not
                // from either injected factory.
                m_PollerEngine = new PollerEngine(DatabaseChanged, m_BusinessLayerFactory, UnityConfiguration.Container.Resolve<IEffectiveAccessRightsRepository>(),
                    UnityConfiguration.Container.Resolve<IEffectiveAccessRightsManipulator>());
            }

            return m_PollerEngine;
        }

        public IObjectUpdaterHandler GetObjectUpdaterHandler()
        {
            if (m_ObjectUpdaterHandler == null)
            {
                // Passes this factory itself, so the handler can get other poller services through
                // it.
                m_ObjectUpdaterHandler = new ObjectUpdaterHandler(this, m_BusinessLayerFactory.GetServerToClientMessageHandler());
            }

            return m_ObjectUpdaterHandler;
        }

        public IPollerObjects GetPollerObjects()
        {
            if (m_PollerObjects == null)
            {
                CreatePollerObjectsAndHookEvents();
            }

            return m_PollerObjects;
        }

        public IPollerObjectsFinder GetPollerObjectsFinder()
        {
            if (m_PollerObjectsFinder == null)
            {
                // Calling GetPollerObjects here creates and event-hooks the poller objects if they
                // do not exist yet.
                m_PollerObjectsFinder = new PollerObjectsFinder(GetPollerObjects(), m_BusinessLayerFactory.GetDatabaseFactory().GetDataManipulationFactory());
            }

            return m_PollerObjectsFinder;
        }

        public IPollerObjectsUpdater GetPollerObjectsUpdater()
        {
            if (m_PollerObjectsUpdater == null)
            {
                m_PollerObjectsUpdater = new PollerObjectsUpdater(this, m_BusinessLayerFactory.GetDatabaseFactory(),
                    UnityConfiguration.Container.Resolve<IPersonManipulator>());
            }

            return m_PollerObjectsUpdater;
        }

        public ILocalityNumbers GetLocalityNumbers()
        {
            if (m_LocalityNumbers == null)
            {
                CreateLocalityNumbers();
            }

            return m_LocalityNumbers;
        }

        public IDatabaseMaintenanceJobs GetMaintenanceJobs()
        {
            // Same lazy caching as the other getters, written with the null-coalescing operator.
            m_MaintenanceJobs = m_MaintenanceJobs ?? new DatabaseMaintenanceJobContainer();
            return m_MaintenanceJobs;
        }

        public void Start()
        {
            // Always replaces any locality numbers cached earlier by GetLocalityNumbers with a
            // fresh instance.
            CreateLocalityNumbers();
            GetPollerEngine().Start();
        }

        public IPollerMessageHandler GetPollerMessageHandler()
        {
            if (m_PollerMessageHandler == null)
            {
                m_PollerMessageHandler = new PollerMessageHandler();
            }

            return m_PollerMessageHandler;
        }

        public void Stop()
        {
            // Checked first, so that stopping never creates an engine just to stop it.
            if (IsEngineAvailable)
            {
                GetPollerEngine().Stop();
            }
        }



        private void CreatePollerObjectsAndHookEvents()
        {
            IServerToClientMessageHandler serverToClientMassageHandler = m_BusinessLayerFactory.GetServerToClientMessageHandler();

            // Unhooking must happen before CreatePollerObjects overwrites the field, or the old
            // instance would stay subscribed to SendingMessage.
            UnhookSendingMessage(serverToClientMassageHandler);

            CreatePollerObjects();

            HookSendingMessage(serverToClientMassageHandler);
        }

        private void CreatePollerObjects()
        {
            m_PollerObjects = new PollerObjects(m_BusinessLayerFactory.GetDatabaseFactory());
        }

        private void HookSendingMessage(IServerToClientMessageHandler serverToClientMassageHandler)
        {
            // After this, every message the handler raises through SendingMessage also reaches
            // UpdatePollerObject on the current poller objects.
            serverToClientMassageHandler.SendingMessage += m_PollerObjects.UpdatePollerObject;
        }

        private void UnhookSendingMessage(IServerToClientMessageHandler serverToClientMassageHandler)
        {
            // On first creation the field is still null, so there is nothing to unsubscribe.
            if (m_PollerObjects != null)
            {
                serverToClientMassageHandler.SendingMessage -= m_PollerObjects.UpdatePollerObject;
            }
        }

        private void CreateLocalityNumbers()
        {
            // Built from the data-layer factory's operation data manipulator, not from the
            // business-layer database factory.
            m_LocalityNumbers = new LocalityNumbers(m_DataLayerFactory.GetOperationFactory().GetDataManipulator());
        }
    }
}
