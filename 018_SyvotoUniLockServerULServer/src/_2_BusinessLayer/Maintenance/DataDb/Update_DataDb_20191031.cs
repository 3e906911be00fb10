/*
 * Migrates the security timetable data to renamed tables and columns, and splits timetable
 * exceptions into a new exceptions table and a new exception periods table. Execute runs a fixed
 * sequence. It drops the foreign keys that touch the old tables, then reads the old timetable,
 * level, exception and period rows into memory and deletes them. Next it reshapes or recreates the
 * four tables, writes the rows back under the new column names, and re-adds the foreign keys. The
 * control point table's timetable reference is widened to BigInt and its zero values are cleared
 * before its foreign key is re-added, now pointing at the renamed timetable table. Schema work
 * goes through SchemaManipulator and row loading and saving through RawDataLayerWrapped, both
 * using the same DatabaseType.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Syvoto.SharedLibrary.Sql;
    using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

    /// <summary>
    /// Database update 2019-10-31:
    /// - renamed old tables and columns
    /// - recreated security timetable tables (fields and keys)
    /// - separated exceptions from levels
    /// </summary>
    internal class Update_DataDb_20191031 : DataDbUpdate {

        /// <summary>
        /// Each Old/New pair names one table before and after the migration; the Old names are only
        /// used up to the schema steps in Execute, and the New names from then on.
        /// </summary>
        private const string TableSecurityTimetablesOld = "SikkerhedsniveauTidstabeller";
        private const string TableSecurityTimetablesNew = "SecurityTimetables";
        private const string TableSecurityTimetableLevelsOld = "SikkerhedsniveauSkift";
        private const string TableSecurityTimetableLevelsNew = "SecurityTimetableLevels";

        /// <summary>
        /// The old exceptions table is dropped once its rows are loaded, while the new exceptions
        /// and exception periods tables are created from scratch rather than renamed.
        /// </summary>
        private const string TableSecurityTimetableExceptionsOld = "TidstabelUndtagelser";
        private const string TableSecurityTimetableExceptionsNew = "SecurityTimetableExceptions";
        private const string TableSecurityTimetableExceptionPeriodsOld = "ExceptionList";
        private const string TableSecurityTimetableExceptionPeriodsNew = "SecurityTimetableExceptionPeriods";

        /// <summary>
        /// Several old columns are renamed to one shared new name. ColumnNameOld, for example, is
        /// read from both the old timetables and the old exceptions and written as ColumnNameNew in
        /// three new tables.
        /// </summary>
        private const string ColumnOid = "OID";
        private const string ColumnGuid = "Guid";
        private const string ColumnNameOld = "Navn";
        private const string ColumnNameNew = "Name";
        private const string ColumnNote = "Note";
        private const string ColumnUseSpecialDayCalendar = "UseSpecialDayCalendar";
        private const string ColumnSpecialDayCalendarOid = "SpecialDayCalendar_OID";
        private const string ColumnCreatedOld = "Oprettet";
        private const string ColumnCreatedNew = "Created";
        private const string ColumnUpdatedOld = "Aendret";
        private const string ColumnUpdatedNew = "Updated";
        /// <summary>
        /// The timetable reference has a different old name in each table:
        /// ColumnSecurityTableOidOld in the old levels table, ColumnSecurityTimetableOidOld in the
        /// old exceptions table and ColumnOwnerSecurityTimetableOid in the old periods table. All
        /// three become ColumnSecurityTimetableOidNew.
        /// </summary>
        private const string ColumnSecurityTableOidOld = "Tabel_OID";
        private const string ColumnSecurityTimetableOidOld = "Tidstabel_OID";
        /// <summary>
        /// The control point column keeps this name; only its type is changed, in
        /// ModifyTablesDependentObjects.
        /// </summary>
        private const string ColumnSecurityTimetableOidDk = "SikkerhedsniveauTidstabel_OID";
        private const string ColumnSecurityTimetableOidNew = "SecurityTimetable_OID";
        private const string ColumnDayOld = "Dag";
        private const string ColumnDayNew = "Day";
        private const string ColumnTimeOld = "Tid";
        private const string ColumnTimeNew = "Time";
        private const string ColumnLevelOld = "Niveau";
        private const string ColumnLevelNew = "Level";
        private const string ColumnOtherSecurityTimetableOid = "OtherSecurityTimetable_OID";
        private const string ColumnSharedExceptionOidOld = "Periode_OID";
        private const string ColumnSharedExceptionOidNew = "SharedException_OID";
        private const string ColumnPriorityOld = "Prioritet";
        private const string ColumnPriorityNew = "Priority";
        private const string ColumnActiveOld = "Aktiv";
        private const string ColumnActiveNew = "Active";
        private const string ColumnFunctionType = "FunctionType";
        private const string ColumnFunctionValueOld = "Funktion";
        private const string ColumnFunctionValueNew = "FunctionValue";
        /// <summary>
        /// The old periods table's link to its timetable, used both in the load filter and when
        /// grouping periods under a timetable during save.
        /// </summary>
        private const string ColumnOwnerSecurityTimetableOid = "OwnerOid";
        private const string ColumnExceptionPriorityOld = "OwnerPriority";
        private const string ColumnExceptionPriorityNew = "ExceptionPriority";
        private const string ColumnExceptionPeriodBeginTimeOld = "PeriodBegin";
        private const string ColumnExceptionPeriodBeginTimeNew = "BeginTime";
        private const string ColumnExceptionPeriodEndTimeOld = "PeriodEnd";
        private const string ColumnExceptionPeriodEndTimeNew = "EndTime";
        /// <summary>
        /// The period name has no matching New constant because it is written to ColumnNameNew.
        /// </summary>
        private const string ColumnExceptionPeriodNameOld = "PeriodName";

        /// <summary>
        /// These tables are not restructured here; they only appear as ends of foreign keys that
        /// are dropped or added.
        /// </summary>
        private const string TableSpecialDayCalendars = "SpecialDayCalendars";
        private const string TableSharedExceptions = "UndtagelsesPerioder";
        private const string TableControlPoints = "KPunkter";

        /// <summary>
        /// Object type numbers passed to the raw load and save calls; each kind of row is loaded
        /// and saved again under the same number.
        /// </summary>
        private const int ObjectTypeSecurityTimetable = 24;
        private const int ObjectTypeSecurityTimetableLevel = 25;
        private const int ObjectTypeSecurityTimetableException = 12;
        private const int ObjectTypeSecurityTimetableExceptionPeriod = 322;

        /// <summary>
        /// Passes a five-minute span to the DataDbUpdate base constructor.
        /// </summary>
        public Update_DataDb_20191031() : base(TimeSpan.FromMinutes(5)) { }

        public override void Execute() {
            #region remove all constraints

            // Foreign keys go first because the tables they join are emptied, renamed or dropped,
            // and their key columns are retyped, further down.
            this.DropForeignKeysDependentObjects();
            // The levels-to-timetables key must be gone before the timetable rows are deleted and
            // the timetable table is renamed.
            this.DropForeignKeysSecurityTimetables();

            #endregion remove all constraints

            #region load raw database objects

            // From here until SaveSecurityTimetables, the migrated rows exist only in these four
            // collections, because loading also deletes them from the database.
            this.LoadSecurityTimetables(
                out IRawBaseTypeObjects rawOldSecurityTimetables,
                out IRawBaseTypeObjects rawOldSecurityTimetableLevels,
                out IRawBaseTypeObjects rawOldSecurityTimetableExceptions,
                out IRawBaseTypeObjects rawOldSecurityTimetableExceptionPeriods);

            #endregion load raw database objects

            #region update schemas

            // The schema steps must follow the load, since the load reads the old table and column
            // names that these steps rename or drop.
            this.ModifyTableSecurityTimetables();
            this.ModifyTableSecurityTimetablePeriods();
            this.CreateTableSecurityTimetableExceptions();
            this.CreateTableSecurityTimetableExceptionPeriods();

            #endregion update schemas

            #region save raw database objects

            // Saving must follow table creation, because SaveSecurityTimetables reads the new
            // column lists from the new tables.
            this.SaveSecurityTimetables(
                rawOldSecurityTimetables,
                rawOldSecurityTimetableLevels,
                rawOldSecurityTimetableExceptions,
                rawOldSecurityTimetableExceptionPeriods);

            #endregion save raw database objects

            #region add constraints

            // The timetable keys are re-added only after the rows are back in all four tables.
            this.AddForeignKeysSecurityTimetables();

            #endregion add constraints

            #region fix dependent objects

            // The control point column is widened before its zero values are cleared and before
            // its key to the BigInt timetable OID is added.
            this.ModifyTablesDependentObjects();
            this.SaveDependentObjects();

            #endregion fix dependent objects

            #region add constraints

            // This runs last, after SaveDependentObjects has replaced zero references with null,
            // so the control point key can be added over existing rows.
            this.AddForeignKeysDependentObjects();

            #endregion add constraints
        }

        /// <summary>
        /// Key names are rebuilt with ForeignKeySetup.GetDefaultName from the old table names, so
        /// they match only keys created under that default naming.
        /// </summary>
        private void DropForeignKeysDependentObjects() {
            // Removes the timetable table's key to the special-day calendars;
            // AddForeignKeysDependentObjects adds it again on the renamed table.
            this.SchemaManipulator.DropForeignKeys(
                this.DatabaseType,
                TableSecurityTimetablesOld,
                new List<string> {
                    ForeignKeySetup.GetDefaultName(TableSecurityTimetablesOld, TableSpecialDayCalendars),
                });

            // Removes the control points' key to the old timetable table; it is re-added against
            // the new table after the column is widened.
            this.SchemaManipulator.DropForeignKeys(
                this.DatabaseType,
                TableControlPoints,
                new List<string> {
                    ForeignKeySetup.GetDefaultName(TableControlPoints, TableSecurityTimetablesOld),
                });
        }

        /// <summary>
        /// Drops the single key from the old levels table to the old timetable table, which would
        /// otherwise block deleting the timetable rows.
        /// </summary>
        private void DropForeignKeysSecurityTimetables() {
            this.SchemaManipulator.DropForeignKeys(
                this.DatabaseType,
                TableSecurityTimetableLevelsOld,
                new List<string> {
                    ForeignKeySetup.GetDefaultName(TableSecurityTimetableLevelsOld, TableSecurityTimetablesOld),
                });
        }

        /// <summary>
        /// Each row set is loaded and then deleted with the same condition, so the delete removes
        /// the rows just read. Timetables and levels are loaded without a filter condition, while
        /// exceptions and periods are limited to rows whose timetable OID is among the loaded
        /// timetables.
        /// </summary>
        private void LoadSecurityTimetables(
            out IRawBaseTypeObjects rawOldSecurityTimetables,
            out IRawBaseTypeObjects rawOldSecurityTimetableLevels,
            out IRawBaseTypeObjects rawOldSecurityTimetableExceptions,
            out IRawBaseTypeObjects rawOldSecurityTimetableExceptionPeriods) {
            // load security timetables
            this.RawDataLayerWrapped.LoadBaseTypeObjects(
                out rawOldSecurityTimetables,
                ObjectTypeSecurityTimetable,
                this.DatabaseType,
                TableSecurityTimetablesOld,
                null,
                null);
            // Timetables are deleted before the levels that point at them, which works only
            // because DropForeignKeysSecurityTimetables has already removed the levels key.
            this.RawDataLayerWrapped.DeleteBaseTypeObjects(
                this.DatabaseType,
                TableSecurityTimetablesOld,
                string.Empty);

            // load security timetable levels
            this.RawDataLayerWrapped.LoadBaseTypeObjects(
                out rawOldSecurityTimetableLevels,
                ObjectTypeSecurityTimetableLevel,
                this.DatabaseType,
                TableSecurityTimetableLevelsOld,
                null,
                null);
            this.RawDataLayerWrapped.DeleteBaseTypeObjects(
                this.DatabaseType,
                TableSecurityTimetableLevelsOld,
                string.Empty);

            // load security timetable exceptions
            rawOldSecurityTimetableExceptions = null;
            // Out parameters must be assigned on every path, so both start as null. They stay null
            // when there are no timetables, and SaveSecurityTimetables never enumerates them then,
            // because its outer loop has nothing to run over.
            rawOldSecurityTimetableExceptionPeriods = null;
            // Skipping this block when no timetables exist avoids building an IN condition over an
            // empty value list.
            if (rawOldSecurityTimetables.Any()) {
                // Builds a condition that the old exception's timetable column is in the list of
                // loaded OIDs. With timetable OIDs 5 and 9, only exceptions whose column holds 5
                // or 9 match. The condition's string form feeds both the load and the delete.
                ISqlLogicCondition conditionSecurityTimetableExceptions = SqlCondition.Get(
                    SqlCompareCondition.In(
                        SqlField.Get(TableSecurityTimetableExceptionsOld, ColumnSecurityTimetableOidOld),
                        rawOldSecurityTimetables.Select(t => t[ColumnOid]).ToList())).Condition;
                // The same condition string is passed to the load and to the delete below, so both
                // act on the same rows.
                this.RawDataLayerWrapped.LoadBaseTypeObjects(
                    out rawOldSecurityTimetableExceptions,
                    ObjectTypeSecurityTimetableException,
                    this.DatabaseType,
                    TableSecurityTimetableExceptionsOld,
                    conditionSecurityTimetableExceptions.ToString(),
                    null);
                // Deletes the matched old exception rows; the old exceptions table itself is
                // dropped later, in CreateTableSecurityTimetableExceptions.
                this.RawDataLayerWrapped.DeleteBaseTypeObjects(
                    this.DatabaseType,
                    TableSecurityTimetableExceptionsOld,
                    conditionSecurityTimetableExceptions.ToString());

                // load security timetable exception periods

                ISqlLogicCondition conditionSecurityTimetableExceptionPeriods = SqlCondition.Get(
                    SqlCompareCondition.In(
                        SqlField.Get(TableSecurityTimetableExceptionPeriodsOld, ColumnOwnerSecurityTimetableOid),
                        rawOldSecurityTimetables.Select(t => t[ColumnOid]).ToList())).Condition;

                // Periods are matched on their owner column against the same OID list as the
                // exceptions.
                this.RawDataLayerWrapped.LoadBaseTypeObjects(
                    out rawOldSecurityTimetableExceptionPeriods,
                    ObjectTypeSecurityTimetableExceptionPeriod,
                    this.DatabaseType,
                    TableSecurityTimetableExceptionPeriodsOld,
                    conditionSecurityTimetableExceptionPeriods.ToString(),
                    null);
                // Deletes only the old period rows that matched the owner condition.
                this.RawDataLayerWrapped.DeleteBaseTypeObjects(
                    this.DatabaseType,
                    TableSecurityTimetableExceptionPeriodsOld,
                    conditionSecurityTimetableExceptionPeriods.ToString());
            }
        }

        /// <summary>
        /// The primary key and the Guid index are dropped before the rename because their names
        /// come from the old table name. Both are re-added at the end with names built from the new
        /// table name, once the OID column has been retyped to BigInt.
        /// </summary>
        private void ModifyTableSecurityTimetables() {
            List<ColumnRenaming> columnRenamings = new List<ColumnRenaming> {
                new ColumnRenaming(ColumnNameOld, ColumnNameNew),
                new ColumnRenaming(ColumnCreatedOld, ColumnCreatedNew),
                new ColumnRenaming(ColumnUpdatedOld, ColumnUpdatedNew),
            };

            List<ColumnAlter> columnAlters = new List<ColumnAlter> {
                new ColumnAlter(ColumnOid, ULDataType.BigInt),
            };

            PrimaryKeySetup primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableSecurityTimetablesNew),
                new List<string> {
                    ColumnOid,
                });

            List<IndexSetup> indexes = new List<IndexSetup> {
                new IndexSetup(IndexSetup.GetDefaultName(TableSecurityTimetablesNew, ColumnGuid), ULIndexKeyType.Unique, ColumnGuid),
            };

            // The primary key covers the OID column that is retyped below, so it is removed first.
            this.SchemaManipulator.DropPrimaryKey(this.DatabaseType, TableSecurityTimetablesOld);
            this.SchemaManipulator.DropIndexes(
                this.DatabaseType,
                TableSecurityTimetablesOld,
                new string[] {
                    IndexSetup.GetDefaultName(TableSecurityTimetablesOld, ColumnGuid),
                });
            // The table is renamed before the column steps, so every later call in this method
            // addresses the new table name.
            this.SchemaManipulator.RenameTable(this.DatabaseType, TableSecurityTimetablesOld, TableSecurityTimetablesNew);
            this.SchemaManipulator.RenameColumns(this.DatabaseType, TableSecurityTimetablesNew, columnRenamings);
            // Widens OID to BigInt; the levels, exceptions, periods and control point columns that
            // reference it are made BigInt to match.
            this.SchemaManipulator.AlterColumns(this.DatabaseType, TableSecurityTimetablesNew, columnAlters);
            // The key is rebuilt on OID alone, so two old timetable rows with the same OID would
            // fail when saved back.
            this.SchemaManipulator.AddPrimaryKey(this.DatabaseType, TableSecurityTimetablesNew, primaryKeySetup);
            // The unique Guid index means two old timetables that share a Guid cannot both be
            // saved back.
            this.SchemaManipulator.AddIndexes(this.DatabaseType, TableSecurityTimetablesNew, indexes);
        }

        /// <summary>
        /// Reshapes the levels table by dropping its key, renaming the table and its columns,
        /// retyping the timetable reference to BigInt and adding a new key.
        /// </summary>
        private void ModifyTableSecurityTimetablePeriods() {
            List<ColumnRenaming> columnRenamings = new List<ColumnRenaming> {
                new ColumnRenaming(ColumnSecurityTableOidOld, ColumnSecurityTimetableOidNew),
                new ColumnRenaming(ColumnDayOld, ColumnDayNew),
                new ColumnRenaming(ColumnTimeOld, ColumnTimeNew),
                new ColumnRenaming(ColumnLevelOld, ColumnLevelNew),
            };

            List<ColumnAlter> columnAlters = new List<ColumnAlter> {
                new ColumnAlter(ColumnSecurityTimetableOidNew, ULDataType.BigInt),
            };

            // The new key allows one level per timetable, day and time. Two old levels for the
            // same timetable on the same day at the same time would violate it on save.
            PrimaryKeySetup primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableSecurityTimetableLevelsNew),
                new List<string> {
                    ColumnSecurityTimetableOidNew,
                    ColumnDayNew,
                    ColumnTimeNew,
                });

            // The old key is removed before the rename and the column changes, and a new key is
            // added under the new table's default name.
            this.SchemaManipulator.DropPrimaryKey(this.DatabaseType, TableSecurityTimetableLevelsOld);
            this.SchemaManipulator.RenameTable(this.DatabaseType, TableSecurityTimetableLevelsOld, TableSecurityTimetableLevelsNew);
            this.SchemaManipulator.RenameColumns(this.DatabaseType, TableSecurityTimetableLevelsNew, columnRenamings);
            // The alter targets the new column name, so it must follow RenameColumns.
            this.SchemaManipulator.AlterColumns(this.DatabaseType, TableSecurityTimetableLevelsNew, columnAlters);
            this.SchemaManipulator.AddPrimaryKey(this.DatabaseType, TableSecurityTimetableLevelsNew, primaryKeySetup);
        }

        /// <summary>
        /// Builds the new exceptions table. It splits the old function column into FunctionValue
        /// and OtherSecurityTimetable_OID and links shared exceptions through SharedException_OID.
        /// </summary>
        private void CreateTableSecurityTimetableExceptions() {
            List<ColumnSetup> columns = new List<ColumnSetup> {
                new ColumnSetup(ColumnSecurityTimetableOidNew, ULDataType.BigInt),
                new ColumnSetup(ColumnPriorityNew, ULDataType.Int),
                new ColumnSetup(ColumnActiveNew, ULDataType.Bit),
                new ColumnSetup(ColumnNameNew, ULDataType.NVarChar(50), true),
                new ColumnSetup(ColumnFunctionType, ULDataType.Int, true),
                new ColumnSetup(ColumnFunctionValueNew, ULDataType.Int, true),
                new ColumnSetup(ColumnOtherSecurityTimetableOid, ULDataType.BigInt, true),
                new ColumnSetup(ColumnSharedExceptionOidNew, ULDataType.Int, true),
            };

            // The key on timetable and priority allows one exception per priority within a
            // timetable. Two old exceptions with equal priority under one timetable would collide
            // on save.
            PrimaryKeySetup primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableSecurityTimetableExceptionsNew),
                new List<string> {
                    ColumnSecurityTimetableOidNew,
                    ColumnPriorityNew,
                });

            // Lookup indexes on FunctionType (FunctionValue included) and on SharedException_OID; not unique,
            // so several exceptions may share these values or leave them null.
            List<IndexSetup> indexes = new List<IndexSetup> {
                new IndexSetup(IndexSetup.GetDefaultName(TableSecurityTimetableExceptionsNew, ColumnFunctionType), ULIndexKeyType.NonUnique, ColumnFunctionType, ColumnFunctionValueNew),
                new IndexSetup(IndexSetup.GetDefaultName(TableSecurityTimetableExceptionsNew, ColumnSharedExceptionOidNew), ULIndexKeyType.NonUnique, ColumnSharedExceptionOidNew),
            };

            this.SchemaManipulator.CreateTable(this.DatabaseType, TableSecurityTimetableExceptionsNew, columns);
            this.SchemaManipulator.AddPrimaryKey(this.DatabaseType, TableSecurityTimetableExceptionsNew, primaryKeySetup);
            this.SchemaManipulator.AddIndexes(this.DatabaseType, TableSecurityTimetableExceptionsNew, indexes);
            // The old exceptions table can be dropped here because LoadSecurityTimetables has
            // already copied its matching rows into memory; rows outside the load condition are
            // lost with it.
            this.SchemaManipulator.DropTable(this.DatabaseType, TableSecurityTimetableExceptionsOld);
        }

        /// <summary>
        /// Builds the new exception periods table without foreign keys; its only key to the
        /// timetables is added in AddForeignKeysSecurityTimetables.
        /// </summary>
        private void CreateTableSecurityTimetableExceptionPeriods() {
            List<ColumnSetup> columns = new List<ColumnSetup> {
                new ColumnSetup(ColumnSecurityTimetableOidNew, ULDataType.BigInt),
                new ColumnSetup(ColumnExceptionPriorityNew, ULDataType.Int),
                new ColumnSetup(ColumnPriorityNew, ULDataType.Int),
                new ColumnSetup(ColumnNameNew, ULDataType.NVarChar(50), true),
                new ColumnSetup(ColumnExceptionPeriodBeginTimeNew, ULDataType.DateTime, true),
                new ColumnSetup(ColumnExceptionPeriodEndTimeNew, ULDataType.DateTime, true),
            };

            // The key allows one period per timetable, exception priority and period priority.
            PrimaryKeySetup primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableSecurityTimetableExceptionPeriodsNew),
                new List<string> {
                    ColumnSecurityTimetableOidNew,
                    ColumnExceptionPriorityNew,
                    ColumnPriorityNew,
                });

            this.SchemaManipulator.CreateTable(this.DatabaseType, TableSecurityTimetableExceptionPeriodsNew, columns);
            this.SchemaManipulator.AddPrimaryKey(this.DatabaseType, TableSecurityTimetableExceptionPeriodsNew, primaryKeySetup);
        }

        /// <summary>
        /// Rebuilds every loaded timetable and, nested under it, its levels, exceptions and
        /// periods. Each parent row is saved before its children. For every timetable the three
        /// child lists are scanned in full.
        /// </summary>
        private void SaveSecurityTimetables(
            IRawBaseTypeObjects rawOldSecurityTimetables,
            IRawBaseTypeObjects rawOldSecurityTimetableLevels,
            IRawBaseTypeObjects rawOldSecurityTimetableExceptions,
            IRawBaseTypeObjects rawOldSecurityTimetableExceptionPeriods) {
            List<string> schemaSecurityTimetables;
            // The column lists come from the freshly created or altered tables, so each new raw
            // object carries the new column names.
            this.RawDataLayerWrapped.GetSchema(out schemaSecurityTimetables, this.DatabaseType, TableSecurityTimetablesNew);
            List<string> schemaSecurityTimetableLevels;
            this.RawDataLayerWrapped.GetSchema(out schemaSecurityTimetableLevels, this.DatabaseType, TableSecurityTimetableLevelsNew);
            List<string> schemaSecurityTimetableExceptions;
            this.RawDataLayerWrapped.GetSchema(out schemaSecurityTimetableExceptions, this.DatabaseType, TableSecurityTimetableExceptionsNew);
            List<string> schemaSecurityTimetableExceptionPeriods;
            this.RawDataLayerWrapped.GetSchema(out schemaSecurityTimetableExceptionPeriods, this.DatabaseType, TableSecurityTimetableExceptionPeriodsNew);

            foreach (IRawBaseTypeObject rawOldSecurityTimetable in rawOldSecurityTimetables) {
                #region save old security timetables in new tables

                // OID and Guid are carried over unchanged, so the child rows and control points
                // that store the old OID still point at the same timetable.
                IRawBaseTypeObject rawSecurityTimetable = new RawBaseTypeObject(
                    ObjectTypeSecurityTimetable,
                    schemaSecurityTimetables) {
                    [ColumnOid] = rawOldSecurityTimetable[ColumnOid],
                    [ColumnGuid] = rawOldSecurityTimetable[ColumnGuid],
                    [ColumnNameNew] = rawOldSecurityTimetable[ColumnNameOld],
                    [ColumnNote] = rawOldSecurityTimetable[ColumnNote],
                    [ColumnCreatedNew] = rawOldSecurityTimetable[ColumnCreatedOld],
                    [ColumnUpdatedNew] = rawOldSecurityTimetable[ColumnUpdatedOld],
                    [ColumnUseSpecialDayCalendar] = rawOldSecurityTimetable[ColumnUseSpecialDayCalendar],
                    [ColumnSpecialDayCalendarOid] = rawOldSecurityTimetable[ColumnSpecialDayCalendarOid]
                };
                this.RawDataLayerWrapped.SaveBaseTypeObject(rawSecurityTimetable, this.DatabaseType, TableSecurityTimetablesNew);

                #endregion save old security timetables in new tables

                #region save old security timetable levels levels in new tables

                // Matching uses object.Equals on boxed column values, so a level belongs to a
                // timetable only when both values are equal and of the same runtime type.
                foreach (IRawBaseTypeObject rawOldSecurityTimetableLevel in rawOldSecurityTimetableLevels
                    .Where(p => object.Equals(p[ColumnSecurityTableOidOld], rawOldSecurityTimetable[ColumnOid]))) {
                    IRawBaseTypeObject rawSecurityTimetableLevel = new RawBaseTypeObject(
                        ObjectTypeSecurityTimetableLevel,
                        schemaSecurityTimetableLevels) {
                        [ColumnSecurityTimetableOidNew] = rawOldSecurityTimetable[ColumnOid],
                        [ColumnDayNew] = rawOldSecurityTimetableLevel[ColumnDayOld],
                        [ColumnTimeNew] = rawOldSecurityTimetableLevel[ColumnTimeOld],
                        [ColumnLevelNew] = rawOldSecurityTimetableLevel[ColumnLevelOld]
                    };
                    this.RawDataLayerWrapped.SaveBaseTypeObject(rawSecurityTimetableLevel, this.DatabaseType, TableSecurityTimetableLevelsNew);
                }

                #endregion save old security timetable levels in new tables

                #region save old security exceptions in new tables

                // Exceptions are grouped under their timetable by the old timetable column, the
                // same column the load condition filtered on.
                foreach (IRawBaseTypeObject rawOldSecurityTimetableException in rawOldSecurityTimetableExceptions
                    .Where(e => object.Equals(e[ColumnSecurityTimetableOidOld], rawOldSecurityTimetable[ColumnOid]))) {
                    object name = null;
                    // A name that is null, not a string or empty is stored as null. For example,
                    // "" becomes null, while any non-empty text is copied as is.
                    if (rawOldSecurityTimetableException[ColumnNameOld] is string nameOld && !string.IsNullOrEmpty(nameOld)) {
                        name = nameOld;
                    }

                    object otherSecurityTimetableOid = null;
                    object functionValue = null;
                    // The old function column is split in two. An int greater than
                    // UniLockOID.GetBaseOID(10) goes to OtherSecurityTimetable_OID; any other int,
                    // including one exactly equal to that base, goes to FunctionValue. A value
                    // that is not an int leaves both null.
                    if (rawOldSecurityTimetableException[ColumnFunctionValueOld] is int functionValueOld) {
                        if (functionValueOld > UniLockOID.GetBaseOID(10)) {
                            otherSecurityTimetableOid = functionValueOld;
                        } else {
                            functionValue = functionValueOld;
                        }
                    }

                    object sharedExceptionOid = null;
                    // Only positive ints are kept as shared exception references. For example, 0
                    // or -1 becomes null, while 7 stays 7, so the new shared-exception key is
                    // never checked against a 0.
                    if (rawOldSecurityTimetableException[ColumnSharedExceptionOidOld] is int sharedExceptionOidOld) {
                        if (sharedExceptionOidOld > 0) {
                            sharedExceptionOid = sharedExceptionOidOld;
                        }
                    }

                    // The new row reads priority and active state from the old columns and takes
                    // the name, function and shared exception values worked out above.
                    IRawBaseTypeObject rawSecurityTimetableException = new RawBaseTypeObject(
                        ObjectTypeSecurityTimetableException,
                        schemaSecurityTimetableExceptions) {
                        [ColumnSecurityTimetableOidNew] = rawOldSecurityTimetable[ColumnOid],
                        [ColumnPriorityNew] = rawOldSecurityTimetableException[ColumnPriorityOld],
                        [ColumnActiveNew] = rawOldSecurityTimetableException[ColumnActiveOld],
                        [ColumnNameNew] = name,
                        [ColumnFunctionType] = rawOldSecurityTimetableException[ColumnFunctionType],
                        [ColumnFunctionValueNew] = functionValue,
                        [ColumnOtherSecurityTimetableOid] = otherSecurityTimetableOid,
                        [ColumnSharedExceptionOidNew] = sharedExceptionOid
                    };
                    this.RawDataLayerWrapped.SaveBaseTypeObject(rawSecurityTimetableException, this.DatabaseType, TableSecurityTimetableExceptionsNew);
                }

                #endregion save old security exceptions in new tables

                #region save old security periods in new tables

                // Periods are grouped under their timetable by the old owner column.
                foreach (IRawBaseTypeObject rawOldSecurityTimetableExceptionPeriod in rawOldSecurityTimetableExceptionPeriods
                    .Where(ep => object.Equals(ep[ColumnOwnerSecurityTimetableOid], rawOldSecurityTimetable[ColumnOid]))) {
                    object exceptionPeriodName = null;
                    // As with exception names, a null, non-string or empty period name is stored
                    // as null.
                    if (rawOldSecurityTimetableExceptionPeriod[ColumnExceptionPeriodNameOld] is string exceptionPeriodNameOld && !string.IsNullOrEmpty(exceptionPeriodNameOld)) {
                        exceptionPeriodName = exceptionPeriodNameOld;
                    }

                    // The period's own priority is read from the old row under ColumnPriorityNew,
                    // while the exception priority and the begin and end times come from the old
                    // column names.
                    IRawBaseTypeObject rawSecurityTimetableExceptionPeriod = new RawBaseTypeObject(
                        ObjectTypeSecurityTimetableExceptionPeriod,
                        schemaSecurityTimetableExceptionPeriods) {
                        [ColumnSecurityTimetableOidNew] = rawOldSecurityTimetable[ColumnOid],
                        [ColumnExceptionPriorityNew] = rawOldSecurityTimetableExceptionPeriod[ColumnExceptionPriorityOld],
                        [ColumnPriorityNew] = rawOldSecurityTimetableExceptionPeriod[ColumnPriorityNew],
                        [ColumnNameNew] = exceptionPeriodName,
                        [ColumnExceptionPeriodBeginTimeNew] = rawOldSecurityTimetableExceptionPeriod[ColumnExceptionPeriodBeginTimeOld],
                        [ColumnExceptionPeriodEndTimeNew] = rawOldSecurityTimetableExceptionPeriod[ColumnExceptionPeriodEndTimeOld]
                    };
                    this.RawDataLayerWrapped.SaveBaseTypeObject(rawSecurityTimetableExceptionPeriod, this.DatabaseType, TableSecurityTimetableExceptionPeriodsNew);
                }

                #endregion save old security periods in new tables
            }
        }

        /// <summary>
        /// Re-creates the keys from the three child tables to the timetable table. The owner keys
        /// use Cascade as their first action, while the other-timetable and shared-exception keys
        /// use None for both actions.
        /// </summary>
        private void AddForeignKeysSecurityTimetables() {
            List<ForeignKeySetup> foreignKeysSecurityTimetableLevels = new List<ForeignKeySetup> {
                new ForeignKeySetup(
                    ULForeignKeyAction.Cascade,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableSecurityTimetableLevelsNew, TableSecurityTimetablesNew),
                    ColumnSecurityTimetableOidNew,
                    TableSecurityTimetablesNew,
                    ColumnOid),
            };
            // The levels key points SecurityTimetable_OID at the timetables' OID, which is why
            // both columns were made BigInt.
            this.SchemaManipulator.AddForeignKeys(this.DatabaseType, TableSecurityTimetableLevelsNew, foreignKeysSecurityTimetableLevels);

            // Exceptions get two keys to the same timetable table, so the second one adds an
            // "_Other" suffix to the default name to keep the two constraint names apart.
            List<ForeignKeySetup> foreignKeysSecurityTimetableExceptions = new List<ForeignKeySetup> {
                new ForeignKeySetup(
                    ULForeignKeyAction.Cascade,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableSecurityTimetableExceptionsNew, TableSecurityTimetablesNew),
                    ColumnSecurityTimetableOidNew,
                    TableSecurityTimetablesNew,
                    ColumnOid),
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableSecurityTimetableExceptionsNew, TableSecurityTimetablesNew) + "_Other",
                    ColumnOtherSecurityTimetableOid,
                    TableSecurityTimetablesNew,
                    ColumnOid),
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableSecurityTimetableExceptionsNew, TableSharedExceptions),
                    ColumnSharedExceptionOidNew,
                    TableSharedExceptions,
                    ColumnOid),
            };
            // The shared-exception key checks only non-null values, which is why zero references
            // were turned into null during save.
            this.SchemaManipulator.AddForeignKeys(this.DatabaseType, TableSecurityTimetableExceptionsNew, foreignKeysSecurityTimetableExceptions);

            List<ForeignKeySetup> foreignKeysSecurityTimetableExceptionPeriods = new List<ForeignKeySetup> {
                new ForeignKeySetup(
                    ULForeignKeyAction.Cascade,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableSecurityTimetableExceptionPeriodsNew, TableSecurityTimetablesNew),
                    ColumnSecurityTimetableOidNew,
                    TableSecurityTimetablesNew,
                    ColumnOid),
            };
            // Exception periods get only the timetable key, not a key to the exceptions table.
            this.SchemaManipulator.AddForeignKeys(this.DatabaseType, TableSecurityTimetableExceptionPeriodsNew, foreignKeysSecurityTimetableExceptionPeriods);
        }

        /// <summary>
        /// Widens the control point timetable column to BigInt so it matches the timetables' OID
        /// for the key added in AddForeignKeysDependentObjects.
        /// </summary>
        private void ModifyTablesDependentObjects() {
            List<ColumnAlter> columnAlters = new List<ColumnAlter> {
                new ColumnAlter(ColumnSecurityTimetableOidDk, ULDataType.BigInt),
            };
            this.SchemaManipulator.AlterColumns(this.DatabaseType, TableControlPoints, columnAlters);
        }

        private void SaveDependentObjects() {
            // Replaces 0 with null. For example, a control point holding 0 ends up with null,
            // which the foreign key does not check, while a control point holding 5 keeps 5 and
            // must match a timetable OID.
            string scriptSecurityTimetableOids = $"UPDATE {TableControlPoints} SET {ColumnSecurityTimetableOidDk}=null WHERE {ColumnSecurityTimetableOidDk}=0";

            this.SchemaManipulator.ExecuteNonQuery(this.DatabaseType, scriptSecurityTimetableOids);
        }

        /// <summary>
        /// Restores the two keys dropped in DropForeignKeysDependentObjects, now named after and
        /// pointing at the renamed timetable table.
        /// </summary>
        private void AddForeignKeysDependentObjects() {
            List<ForeignKeySetup> foreignKeysSecurityTimetables = new List<ForeignKeySetup> {
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableSecurityTimetablesNew, TableSpecialDayCalendars),
                    ColumnSpecialDayCalendarOid,
                    TableSpecialDayCalendars,
                    ColumnOid),
            };
            // The special-day calendar key is rebuilt on the renamed timetable table; its column
            // was copied unchanged during save.
            this.SchemaManipulator.AddForeignKeys(this.DatabaseType, TableSecurityTimetablesNew, foreignKeysSecurityTimetables);

            List<ForeignKeySetup> foreignKeysControlPoints = new List<ForeignKeySetup> {
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableControlPoints, TableSecurityTimetablesNew),
                    ColumnSecurityTimetableOidDk,
                    TableSecurityTimetablesNew,
                    ColumnOid),
            };
            // Adding this key checks the control points' existing values, so it depends on the
            // zero-to-null update having run first.
            this.SchemaManipulator.AddForeignKeys(this.DatabaseType, TableControlPoints, foreignKeysControlPoints);
        }

    }

}
