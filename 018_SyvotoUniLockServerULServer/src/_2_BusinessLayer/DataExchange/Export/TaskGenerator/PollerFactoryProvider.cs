/*
 * Adapts the poller factory into the lookups the export task factory needs: a person by OID, and
 * the names of control points and timetables. Each call fetches the poller objects again, so
 * results follow the current poller state. The name lookups report a miss through their bool
 * return, leaving the name empty.
 */
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public class PollerFactoryProvider : IPollerFactoryProvider
    {
        private readonly IPollerFactory m_PollerFactory;

        public PollerFactoryProvider(IPollerFactory pollerFactory)
        {
            m_PollerFactory = pollerFactory;
        }

        public LDPerson GetPerson(long oid)
        {
            // SingleOrDefault yields null when no key matches and throws if more than one entry
            // has the key.
            var person = m_PollerFactory.GetPollerObjects().PersonList.Where(p => p.Key == oid).Select(p => p.Value).SingleOrDefault();
            return person;
        }

        public bool GetControlpointName(long oid, out string name)
        {
            name = string.Empty;

            LDControlPoint cp;
            if (!m_PollerFactory.GetPollerObjects().FindControlPoint(oid, out cp))
                return false;

            name = cp.Name;
            return true;
        }

        public bool GetTimeTableName(long oid, out string name)
        {
            name = string.Empty;
            Timetable tt;
            if (!m_PollerFactory.GetPollerObjects().FindTimeTable(oid, out tt))
                return false;

            name = tt.ObjectName;
            return true;
        }
    }
}
