/*
 * Checks that PollerEngine.SaveSpecialDayCalendar resends only the timetable and the security
 * level timetable that use the saved calendar. The engine is created without its constructor, and
 * its database and poller factories are set by reflection. A graph of fakes leads from the
 * database factory to a data-manipulation handler and a data repository. A real
 * SpecialDayCalendarManipulator sits behind that handler, so the engine reaches it through the
 * same factory. The timetable Load and the security-level users load record the OIDs they receive,
 * and the asserts compare those lists.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Server
{
    public class SpecialDayCalendarResendTests
    {
        [Fact]
        public void AChangedCalendarsTimetablesAndSecurityLevelTimetablesAreSentAgain()
        {
            // Each OID is its type's base OID plus a small offset.
            long calendar = UniLockOID.GetBaseOID(UniLockObjectType.SpecialDayCalendar) + 2;
            long timetable = UniLockOID.GetBaseOID(UniLockObjectType.Tidstabel) + 5, securityTimetable = UniLockOID.GetBaseOID(UniLockObjectType.SikkerhedsniveauTidstabel) + 3;
            var loaded = new List<long>();
            var securityLevelSends = new List<long>();
            // The get_SpecialDayCalendar handler reads this variable when it is called, so it
            // returns the manipulator assigned further down, not null.
            ISpecialDayCalendarManipulator calendars = null;
            // Using builds a UsingSpecialDayCalendar handler. It writes a one-entry dictionary
            // holding the given OID into the second argument and answers OK.
            Func<object[], object> Using(long oid) => a => { a[1] = new dbOIDDictionary { Elements = { [oid] = "Dagvagt" } }; return UniLockDBResult.OK; };
            // Properties are keyed by their getter names, such as get_Timetable.
            var manipulation = Fake.Create<IDataManipulationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["get_SpecialDayCalendar"] = a => calendars,
                ["get_Timetable"] = a => Fake.Create<ITimetableManipulator>(new Dictionary<string, Func<object[], object>>
                {
                    ["UsingSpecialDayCalendar"] = Using(timetable),
                    ["Load"] = b => { loaded.Add((long)b[1]); b[0] = new Timetable { OID = (long)b[1] }; return UniLockDBResult.OK; }
                }),
                ["get_SecurityLevelTimetable"] = a => Fake.Create<ISecurityLevelTimetableManipulator>(new Dictionary<string, Func<object[], object>> { ["UsingSpecialDayCalendar"] = Using(securityTimetable) })
            });
            var data = Fake.Create<IDataRepository>(new Dictionary<string, Func<object[], object>>
            {
                ["LoadSikkerhedsniveauTidstabelUsers_KPunkter"] = a => { securityLevelSends.Add((long)a[1]); a[0] = new dbOIDDictionary(); return UniLockDBResult.OK; }
            });
            var database = Fake.Create<IDatabaseFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetDataManipulationFactory"] = a => manipulation,
                ["GetDataLayerFactory"] = a => Fake.Create<IDataLayerFactory>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetOperationFactory"] = b => Fake.Create<IDataLayerOperationFactory>(new Dictionary<string, Func<object[], object>> { ["GetDataManipulator"] = c => data })
                })
            });
            // The calendar repository's GetObjectId reports the calendar's OID through its first
            // argument.
            calendars = new SpecialDayCalendarManipulator(Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>> { ["GetDatabaseFactory"] = a => database }),
                Fake.Create<ISpecialDayCalendarRepository>(new Dictionary<string, Func<object[], object>> { ["GetObjectId"] = a => { a[0] = calendar; return UniLockDBResult.OK; } }),
                Fake.Create<ISpecialDayCalendarCache>(null), Fake.Create<IObjectIdentifierCache>(null));
            // The engine's constructor needs the whole server; this path reads its database and poller factories (no unit online).
            var engine = (PollerEngine)FormatterServices.GetUninitializedObject(typeof(PollerEngine));
            // The field has to be set by hand because the constructor never ran.
            typeof(PollerEngine).GetField("m_DatabaseFactory", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(engine, database);
            // An empty live-data list means no locality is online.
            typeof(PollerEngine).GetField("m_PollerFactory", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(engine, Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerObjects"] = a => Fake.Create<IPollerObjects>(new Dictionary<string, Func<object[], object>> { ["get_LiveData"] = b => new List<ILocalityLiveData>() })
            }));

            // A calendar saved while there are two (SpecialDayCalendarManipulator.Save): only the tables that use it are sent again.
            engine.SaveSpecialDayCalendar(new SpecialDayCalendar { OID = calendar }, 2, 2);

            // One entry each means each table was loaded or sent once and no other table was
            // touched.
            Assert.Equal(new[] { timetable }, loaded);
            Assert.Equal(new[] { securityTimetable }, securityLevelSends);
        }
    }
}
