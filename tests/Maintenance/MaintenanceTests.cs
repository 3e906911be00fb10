/*
 * Runs the server's maintenance code against fakes instead of a live database: a backup start, the
 * timetable exception and special-day calculations, the index maintenance schedule, and several
 * data-database update steps. Interfaces are faked with InterfaceFake, whose handler gets each
 * call by member name, sets out parameters in the argument array and returns null for calls it
 * does not answer. The update steps run against UpdateStepDatabase, which keeps raw rows per table
 * in memory. Its factory fake passes every data-layer call to one Handle method, and Handle sends
 * any call it does not know to the test's Schema delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TableExceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using UniLock.Tests.LogsFields;
using Xunit;
using static Syvoto.UniLock.Common.Types.DbTypes.DatabaseOperation;

namespace UniLock.Tests.Maintenance
{
    public class MaintenanceTests
    {
        /// <summary>
        /// A backup whose setup cannot be loaded reports its failure to the task owner instead of
        /// never completing.
        /// </summary>
        [Fact]
        public void ABackupWhoseSetupFailsToLoadCompletesAsFailed()
        {
            // Every member except LoadSetup returns null, so the fake answers it with the default
            // of its return type or with another fake for an interface.
            var manipulator = InterfaceFake<IBackupManipulator>.Create((name, args) =>
            {
                // The exception is thrown inside the proxy's Invoke, so it reaches the backup
                // handler where that handler calls LoadSetup.
                if (name == "LoadSetup") throw new InvalidOperationException("no database");
                return null;
            });
            var handler = new DatabaseBackupHandler(manipulator, @"C:\Backup", BackupSource.Manual, false);
            AsyncTaskStatus? status = null;
            IAsyncTaskData data = null;
            // The handler records the status and the result data handed to Completed; both stay
            // null if the event is never raised.
            handler.Completed += (s, n, r, m, e) => { status = s; data = r; };

            // The assertions come straight after Start, so they read whatever Completed had
            // recorded by the time Start returned.
            handler.Start();

            Assert.Equal(AsyncTaskStatus.Failed, status);
            // Assert.IsType both checks the type of the result and casts it, so a missing or
            // differently typed result fails here before Result is read.
            Assert.Equal(Result.FailedBackup, Assert.IsType<BackupResult>(data).Result);
        }

        /// <summary>
        /// Normalizing a timetable's exceptions cuts a shared period to the end of next year only in
        /// the result; the shared period itself keeps its end.
        /// </summary>
        [Fact]
        public void NormalizingLeavesTheSharedPeriodUnchanged()
        {
            var shared = new dbSharedExceptionPeriod(4);
            shared.ExceptionContainer.Add(new dbException(new DateTime(2026, 7, 1), new DateTime(2030, 1, 1)));
            // PeriodOid 7 is the key under which the shared period is placed in the dictionary
            // passed to the calculator, which ties the exception to that period.
            var exception = new TimetableException { Active = true, Priority = 1, PeriodOid = 7 };
            // Returning null for every call makes the calendar manipulator give defaults, so no
            // special days add periods of their own.
            var calendars = InterfaceFake<ISpecialDayCalendarManipulator>.Create((n, a) => null);
            var calculator = new ExceptionsCalculator(new List<TimetableException> { exception },
                new Dictionary<long, dbSharedExceptionPeriod> { { 7, shared } }, null, calendars, 1);

            var periods = calculator.GetNormalizedPeriods(10, new DateTime(2026, 6, 1)).ToList();

            // The period runs well past the end of the year after the start date, so the single
            // normalized period must be cut to 31 December of that year.
            Assert.Equal(new DateTime(2027, 12, 31), Assert.Single(periods).PeriodEnd.Date);
            // The shared period's own element still has its original end, so the cut was made on
            // the result only and not on the stored period.
            Assert.Equal(new DateTime(2030, 1, 1), shared.ExceptionContainer.Elements.Single().PeriodEnd);
        }

        /// <summary>
        /// A yearly locked 29 February that has passed moves to 28 February of a non-leap start year.
        /// </summary>
        [Fact]
        public void APastYearlyLeapDayMovesIntoANonLeapYear()
        {
            var days = new[]
            {
                new SpecialDayCalendarPeriod { PeriodBegin = new DateTime(2024, 2, 29), PeriodEnd = new DateTime(2024, 3, 1), PeriodType = CalendarPeriodType.SpecialDayA, LockedType = CalendarPeriodLockedType.LOCKED_YEARLY },
            };

            // The start date falls in a year with no 29 February, so the yearly day has to land on
            // another date in that year.
            var exceptions = SpecialDaysToExceptions.ToExceptions(new DateTime(2026, 1, 1), days);

            Assert.Equal(new DateTime(2026, 2, 28), Assert.Single(exceptions).PeriodBegin);
        }

        /// <summary>
        /// The index reorganisation is next due on the coming Sunday at 02:00, not on the next day.
        /// </summary>
        [Fact]
        public void IndexMaintenanceIsNextDueOnSunday()
        {
            DomGeneralElement saved = null;
            var elements = InterfaceFake<IGeneralElementManipulator>.Create((name, args) =>
            {
                // The command's Save receives the element holding the next due time; it is
                // captured here so the test can check it.
                if (name == "Save") saved = (DomGeneralElement)args[0];
                return null;
            });
            // With every call on the index fake returning null or a default, Execute's work on the
            // indexes does nothing, and only the scheduling is tested.
            var indexes = InterfaceFake<IDatabaseIndexMaintenance>.Create((n, a) => null);

            new DatabaseIndexMaintenanceCommand(indexes, elements).Execute();

            Assert.NotNull(saved);
            Assert.Equal(DayOfWeek.Sunday, saved.DateTimeValue.DayOfWeek);
            Assert.Equal(new TimeSpan(2, 0, 0), saved.DateTimeValue.TimeOfDay);
            // The range begins at 1, so a run on a Sunday must schedule the following Sunday, 7
            // days on, and not the same day.
            Assert.InRange((saved.DateTimeValue.Date - DateTime.Today).Days, 1, 7);
        }

        /// <summary>
        /// Merging the external resources: an Exchange resource, a Conventus unit and an Active
        /// Directory group that all had OID 1 in their own tables keep apart, so each channel's
        /// mapping points at its own source's resource and only the Active Directory one is marked
        /// as a synchronization.
        /// </summary>
        [Fact]
        public void ResourcesWithTheSameOidInSeveralSourcesKeepTheirOwnMappings()
        {
            var db = ExternalResourceDatabase();
            // This source's group also has OID 1, the same OID as the resource and the unit in
            // ExternalResourceDatabase, so the merge cannot tell them apart by OID alone.
            db.Add("DataExchangeActiveDirectoryGroups", new Dictionary<string, object> { { "OID", 1 }, { "GUID", "ad-group" }, { "Navn", "Staff" }, { "Oprettet", null }, { "Aendret", null } });
            db.Add("DataExchange", new Dictionary<string, object> { { "OID", 12 }, { "ExchangeType", 2 }, { "ChannelType", 6 } });
            // Each mapping row below points at primary object 1, and only its channel says which
            // source's resource that 1 means.
            db.Add("DataExchangePrimaryObjects", new Dictionary<string, object> { { "DataExchange_OID", 10 }, { "PrimaryObject_OID", 1 }, { "SetupType", 1 } });
            db.Add("DataExchangePrimaryObjects", new Dictionary<string, object> { { "DataExchange_OID", 11 }, { "PrimaryObject_OID", 1 }, { "SetupType", 2 } });
            db.Add("DataExchangePrimaryObjects", new Dictionary<string, object> { { "DataExchange_OID", 12 }, { "PrimaryObject_OID", 1 }, { "SetupType", 1 } });
            // The sub-object mapping of channel 11 also names primary object 1, so it has to
            // resolve to the unit as the primary mapping does.
            db.Add("DataExchangeSubObjects", new Dictionary<string, object> { { "DataExchange_OID", 11 }, { "PrimaryObject_OID", 1 }, { "SubObject_OID", 40 }, { "SetupType", 2 } });

            db.Run("Update_DataDb_20180615");

            Assert.Equal("exchange-room", db.ResourceIdOfMapping("DataExchangePrimaryObjects", 10));
            Assert.Equal("unit-7", db.ResourceIdOfMapping("DataExchangePrimaryObjects", 11));
            Assert.Equal("ad-group", db.ResourceIdOfMapping("DataExchangePrimaryObjects", 12));
            Assert.Equal("unit-7", db.ResourceIdOfMapping("DataExchangeSubObjects", 11));
            // Ordered by channel the setup types read 1, 2 and then the synchronization value, so
            // only channel 12's mapping changed its setup type.
            Assert.Equal(new object[] { 1, 2, (int)DataExchangeSetupType.Synchronization }, db["DataExchangePrimaryObjects"].OrderBy(r => r["DataExchange_OID"]).Select(r => r["SetupType"]));
        }

        /// <summary>
        /// A mapping row whose old resource got no new OID does not stop the rewrite: it and the
        /// rows after it are written back.
        /// </summary>
        [Fact]
        public void AMappingWithoutANewResourceOidLosesNoRows()
        {
            var db = ExternalResourceDatabase();
            // Primary object 99 matches no resource in any source table, so the step finds no new
            // OID for this row.
            db.Add("DataExchangePrimaryObjects", new Dictionary<string, object> { { "DataExchange_OID", 10 }, { "PrimaryObject_OID", 99 }, { "SetupType", 1 } });
            db.Add("DataExchangePrimaryObjects", new Dictionary<string, object> { { "DataExchange_OID", 11 }, { "PrimaryObject_OID", 1 }, { "SetupType", 2 } });

            db.Run("Update_DataDb_20180615");

            Assert.Equal(2, db["DataExchangePrimaryObjects"].Count);
            // The row keeps its old object OID 99 instead of being dropped.
            Assert.Equal(99, db["DataExchangePrimaryObjects"].Single(r => Equals(r["DataExchange_OID"], 10))["PrimaryObject_OID"]);
            Assert.Equal("unit-7", db.ResourceIdOfMapping("DataExchangePrimaryObjects", 11));
        }

        /// <summary>
        /// The operator upgrade keeps the old operator tables until it has finished, so a failing
        /// later step leaves the operators in place for the next run.
        /// </summary>
        [Fact]
        public void AFailedOperatorUpgradeKeepsTheOldOperators()
        {
            var db = new UpdateStepDatabase();
            db.Add("Operatoerer", new Dictionary<string, object>
            {
                { "OID", 1 }, { "Navn", "Admin" }, { "Oprettet", new DateTime(2018, 1, 1) }, { "Note", null }, { "LogIndNavn", "admin" }, { "AdgangsKode", "x" },
                { "Administrator", true }, { "AdministratorRights", true }, { "AutoLogudTidEnabled", false }, { "AutoLogudTid", 0 }
            });
            db.Add("OperatoerRettigheder", new Dictionary<string, object> { { "Operatoer_OID", 1 }, { "ObjectType", 3 }, { "UnderObjektType", 0 }, { "Rettighed", 1 } });
            // The new operator table is empty, so GetSchema would give no columns without this
            // explicit schema.
            db.Schemas["Operators"] = new List<string> { "OID", "Name", "Created", "Changed", "Note", "LoginName", "Password", "Administrator", "AdministratorRights", "AutoLogoutEnabled", "AutoLogoutDelay" };
            db.Schema = (name, a) =>
            {
                if (name == "ExistingTable") return db.Tables.ContainsKey((string)a[1]);
                // The step fails only when it reaches the primary key on GeneralElement, after the
                // operator tables have already been read.
                if (name == "AddPrimaryKey" && (string)a[1] == "GeneralElement") throw new InvalidOperationException("duplicate key");
                return null;
            };

            Assert.Throws<InvalidOperationException>(() => db.Run("Update_DataDb_20181101"));

            // Both old tables still have their single row after the exception, so they were not
            // dropped before the failing step.
            Assert.Single(db["Operatoerer"]);
            Assert.Single(db["OperatoerRettigheder"]);
        }

        /// <summary>
        /// Moving the operator import details: a run that fails on a row keeps the import table,
        /// and once the row is corrected the next run moves its details onto the operator.
        /// </summary>
        [Fact]
        public void AFailedOperatorImportUpgradeKeepsTheImportInformation()
        {
            var db = new UpdateStepDatabase();
            db.Add("Operators", new Dictionary<string, object> { { "OID", 1L }, { "Name", "Anna Berg" }, { "ProgramCreator", null }, { "OperatorCreator", null }, { "OperatorType", null }, { "ExternalId", null } });
            db.Add("OperatorImportInformation", new Dictionary<string, object> { { "Operator_OID", 1L }, { "ProgramCreator", null }, { "OperatorCreator", 0L }, { "OperatorType", 2 }, { "ExternalId", "ext-1" } });
            var columnsAdded = false;
            db.Schema = (name, a) =>
            {
                if (name == "ExistingTable") return db.Tables.ContainsKey((string)a[1]);
                // ExistingColumn answers true only once AddColumns has run, so the second run sees
                // the columns the first run added, as a run after a partial failure would.
                if (name == "ExistingColumn") return columnsAdded;
                if (name == "AddColumns") columnsAdded = true;
                return null;
            };

            // The row's ProgramCreator is null, and the first run fails on it with this exception.
            Assert.Throws<NullReferenceException>(() => db.Run("Update_DataDb_20190517"));
            ((IDictionary<string, object>)Assert.Single(db["OperatorImportInformation"]))["ProgramCreator"] = 2;
            // The second run works on the corrected row and on the columns the first run added,
            // then moves the details and drops the import table.
            db.Run("Update_DataDb_20190517");

            // This checks the dictionary directly, because the indexer would create the table as
            // an empty list.
            Assert.False(db.Tables.ContainsKey("OperatorImportInformation"));
            Assert.Equal("ext-1", Assert.Single(db["Operators"])["ExternalId"]);
        }

        /// <summary>
        /// SIA channels: the account number moves from item 70 into the long element and the
        /// encryption key from item 71 into the string element.
        /// </summary>
        [Fact]
        public void SiaAccountNumberAndEncryptionKeyMoveToTheirElements()
        {
            var db = new UpdateStepDatabase();
            db.Add("DataExchange", new Dictionary<string, object> { { "OID", 5 }, { "ExchangeType", 1 }, { "ChannelType", 8 } });
            db.Add("DataExchangeItems", new Dictionary<string, object> { { "DataExchange_OID", 5 }, { "ItemID", 70 }, { "NumberValue", 1234 }, { "TextValue", null } });
            db.Add("DataExchangeItems", new Dictionary<string, object> { { "DataExchange_OID", 5 }, { "ItemID", 71 }, { "NumberValue", null }, { "TextValue", "0123456789ABCDEF" } });
            // These explicit schemas give the step the target tables' columns, since tables
            // without rows otherwise report no columns through GetSchema.
            db.Schemas["DataExchangeItems"] = new List<string> { "DataExchange_OID", "ItemOrder", "ItemID", "Description", "ValidFields", "NumberValue", "TextValue", "PrimaryObject_OID" };
            db.Schemas["DataExchangeResources"] = new List<string> { "Guid", "ResourceType", "Name" };
            db.Schemas["DataExchangeResourceBridge"] = new List<string> { "DataExchange_OID", "DataExchangeResource_GUID" };
            db.Schemas["DataExchangeResourceLongElements"] = new List<string> { "DataExchangeResource_GUID", "Number", "Type", "Value" };
            db.Schemas["DataExchangeResourceStringElements"] = new List<string> { "DataExchangeResource_GUID", "Number", "Type", "Value" };

            db.Run("Update_DataDb_20190624");

            // Assert.Single also checks that the step wrote exactly one row per element table.
            Assert.Equal(1234, Assert.Single(db["DataExchangeResourceLongElements"])["Value"]);
            Assert.Equal("0123456789ABCDEF", Assert.Single(db["DataExchangeResourceStringElements"])["Value"]);
        }

        /// <summary>
        /// The special-day calendar upgrade of a database without a calendar completes; the
        /// timetables are written back without a calendar.
        /// </summary>
        [Fact]
        public void TheCalendarUpgradeOfADatabaseWithoutACalendarCompletes()
        {
            var db = new UpdateStepDatabase();
            db.Add("PeriodeTyper", new Dictionary<string, object> { { "OID", 0x09000001 }, { "Navn", "Helligdag" }, { "DagsType", 1 } });
            db.Add("Tidstabeller", new Dictionary<string, object> { { "OID", 0x0A000001 }, { "Navn", "Dag" } });
            // No calendar table has rows, and these schemas only give the step the columns of the
            // calendar tables it writes.
            db.Schemas["SpecialDayCalendars"] = new List<string> { "Guid", "OID", "Name", "Created", "Updated", "Note" };
            db.Schemas["SpecialDayCalendarPeriodTypes"] = new List<string> { "SpecialDayCalendar_OID", "Name", "PeriodType" };
            // The timetable schema has the calendar columns that its stored row lacks, so the
            // rewritten row has to carry them.
            db.Schemas["Tidstabeller"] = new List<string> { "OID", "Navn", "UseSpecialDayCalendar", "SpecialDayCalendar_OID" };

            db.Run("Update_DataDb_20191029");

            var timetable = Assert.Single(db["Tidstabeller"]);
            Assert.Equal("Dag", timetable["Navn"]);
            // The calendar column is null in the rewritten timetable because no calendar was
            // created to link it to.
            Assert.Null(timetable["SpecialDayCalendar_OID"]);
        }

        /// <summary>
        /// Exchange resource 1 and Conventus unit 1 in the old per-source tables; channel 10 is a
        /// Microsoft Exchange import, channel 11 a Conventus import.
        /// </summary>
        private static UpdateStepDatabase ExternalResourceDatabase()
        {
            var db = new UpdateStepDatabase();
            db.Add("MicrosoftExchangeResources", new Dictionary<string, object> { { "OID", 1 }, { "GUID", "exchange-room" }, { "Navn", "Room" }, { "Oprettet", null }, { "Aendret", null } });
            db.Add("DataExchangeConventusUnits", new Dictionary<string, object> { { "OID", 1 }, { "ID", "unit-7" }, { "Navn", "Unit" }, { "Oprettet", null }, { "Aendret", null } });
            db.Add("DataExchange", new Dictionary<string, object> { { "OID", 10 }, { "ExchangeType", 2 }, { "ChannelType", 3 } });
            db.Add("DataExchange", new Dictionary<string, object> { { "OID", 11 }, { "ExchangeType", 2 }, { "ChannelType", 4 } });
            // The merged resource table starts empty, so its columns come from here; each row
            // saved to it gets a new OID from SaveBaseTypeObject.
            db.Schemas["DataExchangeExternalResources"] = new List<string> { "OID", "ResourceType", "ResourceID", "Navn", "Oprettet", "Aendret" };
            return db;
        }

        /// <summary>
        /// Stands in for the data database an update step works on: raw rows per table, served
        /// through the business layer's data-layer factories; the schema calls go to Schema.
        /// A where clause selects by its "Column = number" terms.
        /// </summary>
        private class UpdateStepDatabase
        {
            private readonly IBusinessLayerFactory m_Business;
            /// <summary>
            /// Tables are created on first use through the indexer and removed by DropTable, so
            /// ContainsKey shows whether a step dropped one.
            /// </summary>
            public readonly Dictionary<string, List<IRawBaseTypeObject>> Tables = new Dictionary<string, List<IRawBaseTypeObject>>();
            public readonly Dictionary<string, List<string>> Schemas = new Dictionary<string, List<string>>();
            /// <summary>
            /// Gets every call Handle does not serve, such as the existence checks and column or
            /// key changes; by default it returns null, so the fake gives the default of the return
            /// type.
            /// </summary>
            public Func<string, object[], object> Schema = (name, a) => null;

            public UpdateStepDatabase()
            {
                // Factory methods that return interfaces get fakes that share the same handler, so
                // every data-layer call a step makes arrives at Handle.
                m_Business = InterfaceFake<IBusinessLayerFactory>.Create(Handle);
            }

            /// <summary>
            /// A table that was never written reads as a new empty list, which is then kept in
            /// Tables.
            /// </summary>
            public List<IRawBaseTypeObject> this[string table] => Tables.TryGetValue(table, out var rows) ? rows : (Tables[table] = new List<IRawBaseTypeObject>());

            public void Add(string table, Dictionary<string, object> row) => this[table].Add(new RawBaseTypeObject(0, row));

            public string ResourceIdOfMapping(string table, int channel)
            {
                // The channel is compared with Equals on boxed values, so it matches only rows
                // that stored DataExchange_OID as an int.
                var oid = this[table].Single(r => Equals(r["DataExchange_OID"], channel))["PrimaryObject_OID"];
                // Both OIDs are turned into long, so a new OID saved as an int or as a long still
                // matches.
                return (string)this["DataExchangeExternalResources"].Single(r => Convert.ToInt64(r["OID"]) == Convert.ToInt64(oid))["ResourceID"];
            }

            public void Run(string update)
            {
                // The step class is found by name in the server assembly's DataDb namespace, and
                // passing true allows a non-public constructor.
                var step = Activator.CreateInstance(typeof(DatabaseMaintenanceBase).Assembly.GetType("Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb." + update), true);
                // The dependencies are set before Execute, because Execute reaches the database
                // only through the factory passed here.
                Invoke(step, "SetDependencies", m_Business);
                Invoke(step, "Execute");
            }

            private static void Invoke(object target, string method, params object[] args)
            {
                try
                {
                    target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    // Reflection wraps the step's exception, so it is rethrown unwrapped with its
                    // stack kept; Assert.Throws then sees the step's own exception type.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }

            private bool Matches(IRawBaseTypeObject row, string where)
            {
                // Only "Column = integer" terms count; a row without the named column still
                // matches, and an empty or null clause matches every row. Values are compared as
                // text, so 1 and 1L both match "OID = 1".
                return Regex.Matches(where ?? string.Empty, @"(\w+)\s*=\s*(-?\d+)").Cast<Match>()
                    .All(m => !row.ContainsKey(m.Groups[1].Value) || Convert.ToString(row[m.Groups[1].Value]) == m.Groups[2].Value);
            }

            private object Handle(string name, object[] a)
            {
                switch (name)
                {
                    case "GetSchema":
                        var table = (string)a[2];
                        // A table with no explicit schema reports the columns of its first row, or
                        // none if it has no rows.
                        a[0] = Schemas.TryGetValue(table, out var columns) ? columns : this[table].FirstOrDefault()?.Fields ?? new List<string>();
                        return UniLockDBResult.OK;
                    case "LoadBaseTypeObjects":
                        // Each loaded row is a copy, so a step's changes reach the table only when
                        // it saves the row back.
                        a[0] = new RawBaseTypeObjects(this[(string)a[3]].Where(r => Matches(r, (string)a[4])).Select(r => (IRawBaseTypeObject)new RawBaseTypeObject(r.ObjectType, new Dictionary<string, object>(r))).ToList());
                        return UniLockDBResult.OK;
                    case "DeleteBaseTypeObjects":
                        this[(string)a[1]].RemoveAll(r => Matches(r, (string)a[2]));
                        return UniLockDBResult.OK;
                    case "SaveBaseTypeObject":
                        var row = (IRawBaseTypeObject)a[0];
                        var rows = this[(string)a[2]];
                        // A save with a where clause replaces the rows it matches; without one, a
                        // row whose OID is null gets the count plus one, so a third row in a
                        // two-row table gets OID 3.
                        if (!string.IsNullOrEmpty((string)a[3]))
                            rows.RemoveAll(r => Matches(r, (string)a[3]));
                        else if (row.ContainsKey("OID") && row["OID"] == null)
                            ((IDictionary<string, object>)row)["OID"] = rows.Count + 1;
                        rows.Add(row);
                        return UniLockDBResult.OK;
                    case "DropTable":
                        // Removing the entry means a later read through the indexer finds a new
                        // empty table.
                        Tables.Remove((string)a[1]);
                        return null;
                    default:
                        return Schema(name, a);
                }
            }
        }
    }
}
