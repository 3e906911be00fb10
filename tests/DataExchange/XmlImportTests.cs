/*
 * Drives XmlImport over XML text held in memory. The data handler is built from one callback per
 * test, which answers Load, Save and GetOidDictionary by member name and argument shape and
 * records what is saved. Import wires up that handler and collects every log entry, and StoredDoor
 * fills the out values of the eight-argument door Load. Each test then checks what reached Save,
 * or the log, for one case: an unreadable date or number, one connection type following another,
 * the rights kept on a group update, log settings kept or defaulted on a door, and a file with the
 * wrong root element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    /// <summary>
    /// The XML import (XmlImport) on plain import files, over a data layer that holds the stored objects named in
    /// each case.
    /// </summary>
    public class XmlImportTests
    {
        /// <summary>
        /// A shared exception period whose file entry has a date the machine's culture cannot read is counted as an
        /// error and not saved, so its stored periods are not replaced by the readable ones alone.
        /// </summary>
        [Fact]
        public void ASharedExceptionPeriodWithAnUnreadableDateIsNotSaved()
        {
            // The two entries differ in date format: year-first for Uge 28, and day.month.year for
            // Uge 29.
            const string xml = "<UniLockData><SharedExceptionPeriods><SharedExceptionPeriod><Name Value=\"Sommerferie\"/><Mode Value=\"Update\"/>" +
                               "<ExceptionPeriods><ExceptionPeriod Name=\"Uge 28\" From=\"2024-07-08 00:00\" To=\"2024-07-14 23:59\"/>" +
                               "<ExceptionPeriod Name=\"Uge 29\" From=\"15.07.2024 00:00\" To=\"21.07.2024 23:59\"/></ExceptionPeriods>" +
                               "</SharedExceptionPeriod></SharedExceptionPeriods></UniLockData>";
            dbSharedExceptionPeriod saved = null;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Pins the culture so the result does not depend on the machine's settings; under
            // en-US the first part of 15.07.2024 is read as the month, and 15 is not a month.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            List<LogFileItemData> log;
            try
            {
                log = Import(xml, (name, args) =>
                {
                    // Three-argument Load with the name in args[1]; it returns the stored period
                    // (OID 31) in the out slot, so Update mode has an object to change.
                    if (name == "Load" && args.Length == 3 && "Sommerferie".Equals(args[1]))
                    {
                        args[0] = new dbSharedExceptionPeriod(50) { OID = 31, ObjectName = "Sommerferie" };
                        return UniLockDBResult.OK;
                    }
                    if (name == "Save" && args[0] is dbSharedExceptionPeriod period)
                    {
                        saved = period;
                        return UniLockDBResult.OK;
                    }
                    return null;
                });
            }
            finally
            {
                // Restored in finally, so a failing import does not leave en-US on the test
                // thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // No save at all: the whole period is held back rather than saved with Uge 28 alone.
            Assert.Null(saved);
            // At least one entry must have this type; other entries may be present too.
            Assert.Contains(log, l => l.Result.Type == LogFileItemResult.ErrorObjectPersistence);
        }

        /// <summary>A timetable entry with a table number that is not a number does not stop the timetables after it.</summary>
        [Fact]
        public void ATimetableAfterOneWithAnUnreadableTableNumberIsSaved()
        {
            // The value en is not a number, so the first timetable fails, while Dag's TableNumber
            // 2 parses.
            const string xml = "<UniLockData><Timetables>" +
                               "<Timetable><Name Value=\"Nat\"/><Mode Value=\"Create\"/><TableNumber Value=\"en\"/></Timetable>" +
                               "<Timetable><Name Value=\"Dag\"/><Mode Value=\"Create\"/><TableNumber Value=\"2\"/></Timetable>" +
                               "</Timetables></UniLockData>";
            var saved = new List<string>();

            Import(xml, (name, args) =>
            {
                // Only Save calls carrying a Timetable are recorded; every other call returns
                // null.
                if (name == "Save" && args[0] is Timetable timetable)
                {
                    saved.Add(timetable.ObjectName);
                    return UniLockDBResult.OK;
                }
                return null;
            });

            // Exactly Dag: the failed Nat is not saved, and the import still goes on to the next
            // entry.
            Assert.Equal(new[] { "Dag" }, saved);
        }

        /// <summary>A direct location after a modem location is saved with its own polling method, not the modem's.</summary>
        [Fact]
        public void ADirectLocationAfterAModemLocationKeepsTheDefaultPollingMethod()
        {
            // The first location sets modem options and PollingType Always. The second sets
            // neither, so its value can come only from the defaults or be carried over from the
            // first.
            const string xml = "<UniLockData><Locations>" +
                               "<Location><Name Value=\"Kontor\"/><Mode Value=\"Create\"/><Connection><LocationType Value=\"Modem\"/>" +
                               "<ModemConfig ComPort=\"3\" PhoneNumber=\"12 34 56 78\"/></Connection><PollingType Value=\"Always\"/></Location>" +
                               "<Location><Name Value=\"Lager\"/><Mode Value=\"Create\"/><Connection><LocationType Value=\"Local\"/>" +
                               "<LocalConfig ComPort=\"1\"/></Connection></Location>" +
                               "</Locations></UniLockData>";
            var saved = new List<KeyValuePair<string, PollingMethod>>();

            Import(xml, (name, args) =>
            {
                if (name == "Save" && args[0] is Gateway gateway)
                {
                    // The connector arrives as the second Save argument; only its PollingMethod is
                    // kept, paired with the gateway name.
                    saved.Add(new KeyValuePair<string, PollingMethod>(gateway.ObjectName, ((GatewayConnector)args[1]).PollingMethod));
                    return UniLockDBResult.OK;
                }
                return null;
            });

            // Both are saved, in file order, so index 0 is the modem location and index 1 the
            // local one.
            Assert.Equal(new[] { "Kontor", "Lager" }, saved.Select(s => s.Key));
            Assert.Equal(PollingMethod.Always, saved[0].Value);
            // Compared with a new GatewayConnector's value rather than a named constant, so the
            // test follows whatever the default is.
            Assert.Equal(new GatewayConnector().PollingMethod, saved[1].Value);
        }

        /// <summary>
        /// A group update whose AccessRights element names no ExistingDoors action (Delete by default) keeps only the
        /// door rights in the file.
        /// </summary>
        [Fact]
        public void AGroupUpdateWithoutAnExistingDoorsActionKeepsOnlyTheRightsInTheFile()
        {
            // The file holds one right, to Bagdør with Dagtid, while the stored group has a right
            // to Fordør.
            const string xml = "<UniLockData><Groups><Group><Name Value=\"Lager\"/><Mode Value=\"Update\"/>" +
                               "<AccessRights><AccessRight Door=\"Bagdør\" TimeTable=\"Dagtid\"/></AccessRights></Group></Groups></UniLockData>";
            List<dbGroupControlPointAccessRight> saved = null;

            Import(xml, (name, args) =>
            {
                // Four-argument Load with the name in args[2]. The out slots receive the group
                // (OID 41) and its stored rights: one right, to door 100 (Fordør) with timetable
                // 5.
                if (name == "Load" && args.Length == 4 && "Lager".Equals(args[2]))
                {
                    args[0] = new dbPersonGruppe { OID = 41, ObjectName = "Lager" };
                    args[1] = new List<dbGroupControlPointAccessRight> { new dbGroupControlPointAccessRight { GroupOid = 41, ControlPointOid = 100, TimeTableOid = 5 } };
                    return UniLockDBResult.OK;
                }
                // Door and timetable names are turned into OIDs through these dictionaries: Bagdør
                // → 200 and Dagtid → 5.
                if (name == "GetOidDictionary" && UniLockObjectType.ControlPoint.Equals(args[1]))
                {
                    args[0] = new dbOIDDictionary(new Dictionary<long, string> { [100] = "Fordør", [200] = "Bagdør" });
                    return UniLockDBResult.OK;
                }
                if (name == "GetOidDictionary" && UniLockObjectType.TimeTable.Equals(args[1]))
                {
                    args[0] = new dbOIDDictionary(new Dictionary<long, string> { [5] = "Dagtid" });
                    return UniLockDBResult.OK;
                }
                if (name == "Save" && args[0] is dbPersonGruppe)
                {
                    // The third Save argument is the rights list to be stored.
                    saved = (List<dbGroupControlPointAccessRight>)args[2];
                    return UniLockDBResult.OK;
                }
                return null;
            });

            // Only 200 is left: the stored right to 100 is dropped because the file does not name
            // it, and the file's right to Bagdør is added.
            Assert.Equal(new long[] { 200 }, saved.Select(r => r.ControlPointOid));
        }

        /// <summary>
        /// An update of a stored door whose file entry has no Log settings keeps the door's stored log events and screen
        /// alarms.
        /// </summary>
        [Fact]
        public void ADoorUpdateWithoutLogSettingsKeepsTheStoredLogEventsAndScreenAlarms()
        {
            // No Log element, so the import has only the stored values to go on.
            const string xml = "<UniLockData><Doors><Door><Name Value=\"Hoveddør\"/><Mode Value=\"Update\"/></Door></Doors></UniLockData>";
            var screenAlarms = new ScreenAlarmContainer(16);
            // Holds one alarm, so the saved container can be recognised as the loaded instance.
            screenAlarms.AddScreenAlarm(new dbControlPointScreenAlarm(ScreenAlarmTrigger.LogHaendelseLDINDB, true));
            int? savedLogEvents = null;
            ScreenAlarmContainer savedScreenAlarms = null;

            Import(xml, (name, args) =>
            {
                if (name == "Load" && args.Length == 8 && "Hoveddør".Equals(args[6]))
                {
                    // Eight-argument Load with the name in args[6]; the stored door carries log
                    // events 0x0F0 and the alarm container.
                    StoredDoor(args, new dbKPunkt { OID = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1, ObjectName = "Hoveddør", ScreenAlarms = screenAlarms }, 0x0F0);
                    return UniLockDBResult.OK;
                }
                if (name == "Save" && args[0] is dbKPunkt door)
                {
                    savedLogEvents = ((dbLogOpsaetning)args[1]).LogHaendelser;
                    // The alarms are read from the saved door itself, while the log events come
                    // from the second Save argument, the log setup.
                    savedScreenAlarms = door.ScreenAlarms;
                    return UniLockDBResult.OK;
                }
                return null;
            });

            // 0x0F0, not the 0xFFF that the create case gets.
            Assert.Equal(0x0F0, savedLogEvents);
            // The same instance, not just equal contents: the container is passed on exactly as it
            // was loaded.
            Assert.Same(screenAlarms, savedScreenAlarms);
        }

        /// <summary>A door that UpdateCreate creates because none is stored by its name gets the factory log events.</summary>
        [Fact]
        public void ADoorCreatedByUpdateCreateGetsTheDefaultLogEvents()
        {
            // UpdateCreate with no stored door of this name leads to a create.
            const string xml = "<UniLockData><Doors><Door><Name Value=\"Bagdør\"/><Mode Value=\"UpdateCreate\"/></Door></Doors></UniLockData>";
            int? savedLogEvents = null;

            Import(xml, (name, args) =>
            {
                if (name == "Load" && args.Length == 8)
                {
                    // As the server's control point load leaves its out values when the name is not found.
                    StoredDoor(args, new dbKPunkt(), 0);
                    // NotFound comes with filled out values, so the import must go by the result
                    // and not by the out values, or it would save log events 0.
                    return UniLockDBResult.NotFound;
                }
                if (name == "Save" && args[0] is dbKPunkt)
                {
                    savedLogEvents = ((dbLogOpsaetning)args[1]).LogHaendelser;
                    return UniLockDBResult.OK;
                }
                return null;
            });

            // The created door gets 0xFFF, not the 0 that the not-found load left in its out
            // values.
            Assert.Equal(0xFFF, savedLogEvents);
        }

        /// <summary>A file whose root element is not UniLockData ends its validation with an error entry.</summary>
        [Fact]
        public void AFileThatBreaksTheSchemaEndsValidationWithAnError()
        {
            // The handler answers every call with null, so only the import's own validation
            // decides the log entries checked here.
            List<LogFileItemData> log = Import("<UniLockExport/>", (name, args) => null);

            // Single also requires exactly one ValidationEnd entry; it throws on none or several.
            LogFileItemData end = log.Single(l => l.Function == LogFileItemFunction.ValidationEnd);
            Assert.Equal(LogFileItemResult.ErrorDataValidationEnd, end.Result.Type);
        }

        /// <summary>
        /// Runs one import and returns its log entries in the order WriteLog received them; the
        /// data callback becomes the IDataManipulationHandler the importer calls.
        /// </summary>
        private static List<LogFileItemData> Import(string xml, Func<string, object[], object> data)
        {
            var log = new List<LogFileItemData>();
            var importer = new XmlImport(new MemoryStream(Encoding.UTF8.GetBytes(xml)), InterfaceFake<IDataManipulationHandler>.Create(data), null, false, false);
            importer.WriteLog += entry =>
            {
                log.Add(entry);
                return true;
            };
            importer.Execute(new ImportSetupXml(false));
            return log;
        }

        /// <summary>
        /// Fills the first six out slots of the eight-argument door Load: door, log setup, two
        /// ushort-to-OID maps, alarm setup and forced security level list. Slots 6 and 7 stay as
        /// the caller passed them, and slot 6 holds the name.
        /// </summary>
        private static void StoredDoor(object[] args, dbKPunkt door, int logEvents)
        {
            args[0] = door;
            args[1] = new dbLogOpsaetning { LogHaendelser = logEvents };
            args[2] = new Dictionary<ushort, long>();
            args[3] = new Dictionary<ushort, long>();
            args[4] = new dbAlarmSetup();
            args[5] = new List<dbForcedSecurityLevelSetup>();
        }
    }
}
