/*
 * Holds the alarm subsystem's shared objects, creating each one lazily on first request and
 * returning the same instance afterwards. The checker is built on the same alarm list that
 * GetAlarmLogList returns. The time controller, defaulted here when none is given, reaches both
 * the alarm factory and the checker. The first call to GetAlarmLogModule also wires new alarms
 * into the list and starts the checker, through the module's constructor.
 */
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public class AlarmLogFactory : IAlarmLogFactory
    {
        private readonly IPollerFactory m_PollerFactory;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly IActivityLogFactory m_ActivityLogFactory;
        private readonly ITimeController m_TimeController;

        private IAlarmLogModule m_AlarmModule;
        private AlarmLogList m_AlarmLogList;
        private AlarmFactory m_AlarmFactory;
        private AlarmChecker m_AlarmChecker;

        public AlarmLogFactory(IPollerFactory pollerFactory, IDatabaseFactory databaseFactory, IActivityLogFactory activityLogFactory, ITimeController timeController = null)
        {
            m_PollerFactory = pollerFactory;
            m_DatabaseFactory = databaseFactory;
            m_ActivityLogFactory = activityLogFactory;
            m_TimeController = timeController ?? new TimeController();
        }

        public IAlarmLogModule GetAlarmLogModule()
        {
            // Passing this factory lets the module reach the same list, alarm factory and checker
            // instances held here.
            return m_AlarmModule ?? (m_AlarmModule = new AlarmModule(this, m_ActivityLogFactory));
        }

        public IAlarmLogList GetAlarmLogList()
        {
            return m_AlarmLogList ?? (m_AlarmLogList = new AlarmLogList(this));
        }

        public IAlarmFactory GetAlarmFactory()
        {
            return m_AlarmFactory ?? (m_AlarmFactory = new AlarmFactory(m_PollerFactory, m_DatabaseFactory, m_ActivityLogFactory, m_TimeController));
        }

        public IAlarmChecker GetAlarmChecker()
        {
            return m_AlarmChecker ?? (m_AlarmChecker = new AlarmChecker(GetAlarmLogList(), m_TimeController));
        }
    }
}
