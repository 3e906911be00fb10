/*
 * Hands out three log-related objects built from one business-layer factory: the activity log
 * handler, a log-entry factory handler and an alarm log factory. The activity log handler is
 * fetched from the Unity container on every call. The other two are built on first request and
 * then kept in fields. Stop halts the alarm log module before the activity log handler, and builds
 * the alarm factory first if it was never requested.
 */
using Unity;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm;
using PollerCommunication.Communication.LogEntryFactory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public class ActivityLogFactory : IActivityLogFactory
    {
        #region // Members

        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private IActivityLogFactoryHandler m_ActivityLogFactoryHandler;
        private IAlarmLogFactory m_AlarmLogFactory;

        #endregion

        #region // Construction and destruction

        public ActivityLogFactory(IBusinessLayerFactory bizLayerFactory)
        {
            m_BizLayerFactory = bizLayerFactory;
        }
        #endregion

        #region // Methods

        /// <summary>
        /// Not cached here, so every caller, including the factory handler below and Stop, goes
        /// back to the container.
        /// </summary>
        public IActivityLogHandler GetActivityLogHandler()
        {
            return UnityConfiguration.Container.Resolve<IActivityLogHandler>();
        }

        public IActivityLogFactoryHandler GetActivityLogFactoryHandler()
        {
            return m_ActivityLogFactoryHandler ??
                   (m_ActivityLogFactoryHandler =
                       new LogEntryFactory.ActivityLogFactoryHandler(m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(),
                           GetActivityLogHandler()));
        }

        public IAlarmLogFactory GetAlarmLogFactory()
        {
            // Passes itself as the activity log factory and null as the last argument.
            return m_AlarmLogFactory ??
                   (m_AlarmLogFactory =
                       new AlarmLogFactory(m_BizLayerFactory.GetPollerFactory(), m_BizLayerFactory.GetDatabaseFactory(),
                           this, null));
        }

        public void Stop()
        {
            GetAlarmLogFactory().GetAlarmLogModule().Stop();
            GetActivityLogHandler().Stop();
        }
        #endregion
    }
}
