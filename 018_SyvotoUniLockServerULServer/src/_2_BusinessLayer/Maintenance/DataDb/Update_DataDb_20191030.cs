/*
 * Moves the timetable data of the data database to a new schema. Legacy timetable, period,
 * exception and exception-period rows are read into memory and deleted. The timetable and period
 * tables are then renamed, with renamed columns and BigInt OIDs, two exception tables are created,
 * and the rows are written back in the new shape. Execute fixes the order: it first drops the
 * foreign keys and indexes that touch timetable OIDs, then changes the schema and saves the data,
 * then re-adds keys, first among the timetable tables and then from areas, door access rights and
 * timetables to special day calendars. Every step works through the DatabaseType,
 * SchemaManipulator and RawDataLayerWrapped members inherited from DataDbUpdate and the name
 * constants below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Sql;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Update all: Timetables
    /// </summary>
    internal class Update_DataDb_20191030 : DataDbUpdate
    {
        #region Old - Name

        /// <summary>
        /// Legacy table names. The timetable and period tables are renamed in place, and rows are
        /// deleted from the two exception tables. SpecialDayCalendars keeps its name and is only
        /// the target of the timetables' foreign key.
        /// </summary>
        private const string TableTimetablesOld = "Tidstabeller";
        private const string TableTimetableExceptionsOld = "TidstabelUndtagelser";
        private const string TableTimetableExceptionPeriodsOld = "ExceptionList";
        private const string TableTimetablePeriodsOld = "TidsPerioder";
        private const string TableSpecialDayCalendars = "SpecialDayCalendars";

        #endregion

        #region Old - Column

        /// <summary>
        /// OID and Guid keep their names in every table. Navn, Oprettet and Aendret are renamed in
        /// the timetable table, and Navn is also read from legacy exception rows.
        /// </summary>
        private const string ColumnOid = "OID";
        private const string ColumnGuid = "Guid";
        private const string ColumnNameOld = "Navn";

        private const string ColumnCreatedOld = "Oprettet";
        private const string ColumnUpdatedOld = "Aendret";

        /// <summary>
        /// Tabel_OID links a legacy period to its timetable and Tidstabel_OID links a legacy
        /// exception to its timetable. The day and time columns are renamed in the period table.
        /// </summary>
        private const string ColumnTableOidOld = "Tabel_OID";
        private const string ColumnTimetableOidOld = "Tidstabel_OID";
        private const string ColumnBeginDayOld = "StartDag";
        private const string ColumnBeginTimeOld = "StartTid";
        private const string ColumnEndDayOld = "SlutDag";
        private const string ColumnEndTimeOld = "SlutTid";

        /// <summary>
        /// Legacy exception column holding a shared exception OID. Only positive int values are
        /// carried over.
        /// </summary>
        private const string ColumnSharedExceptionOidOld = "Periode_OID";

        private const string ColumnPriorityOld = "Prioritet";
        private const string ColumnActiveOld = "Aktiv";
        private const string ColumnFunctionValueOld = "Funktion";

        /// <summary>
        /// Columns of the legacy exception period table. OwnerOid links a row to its timetable and
        /// is used both to select rows and to match them while saving.
        /// </summary>
        private const string ColumnOwnerTimetableOid = "OwnerOid";
        private const string ColumnExceptionPriorityOld = "OwnerPriority";
        private const string ColumnExceptionPeriodBeginTimeOld = "PeriodBegin";
        private const string ColumnExceptionPeriodEndTimeOld = "PeriodEnd";
        private const string ColumnExceptionPeriodNameOld = "PeriodName";

        #endregion

        #region New

        /// <summary>
        /// New table names. Timetables and TimetablePeriods are produced by renaming the legacy
        /// tables, while the two exception tables are created empty and filled by SaveTimetables.
        /// </summary>
        private const string TableTimetablesNew = "Timetables";
        private const string TableTimetableExceptionsNew = "TimetableExceptions";
        private const string TableTimetableExceptionPeriodsNew = "TimetableExceptionPeriods";
        private const string TableTimetablePeriodsNew = "TimetablePeriods";

        private const string ColumnNameNew = "Name";

        /// <summary>
        /// Note, UseSpecialDayCalendar and SpecialDayCalendar_OID have the same names in both
        /// schemas and are copied across unchanged.
        /// </summary>
        private const string ColumnNote = "Note";

        private const string ColumnCreatedNew = "Created";
        private const string ColumnUpdatedNew = "Updated";

        private const string ColumnUseSpecialDayCalendar = "UseSpecialDayCalendar";
        private const string ColumnSpecialDayCalendarOid = "SpecialDayCalendar_OID";

        private const string ColumnTimetableOidNew = "Timetable_OID";
        private const string ColumnBeginDayNew = "BeginDay";
        private const string ColumnBeginTimeNew = "BeginTime";
        private const string ColumnEndDayNew = "EndDay";
        private const string ColumnEndTimeNew = "EndTime";

        /// <summary>
        /// Targets for the legacy Funktion value: values above the timetable base OID go to
        /// OtherTimetable_OID, the rest go to FunctionValue.
        /// </summary>
        private const string ColumnOtherTimetableOid = "OtherTimetable_OID";
        private const string ColumnSharedExceptionOidNew = "SharedException_OID";

        private const string ColumnPriorityNew = "Priority";
        private const string ColumnActiveNew = "Active";
        private const string ColumnFunctionType = "FunctionType";
        private const string ColumnFunctionValueNew = "FunctionValue";

        private const string ColumnExceptionPriorityNew = "ExceptionPriority";
        /// <summary>
        /// These hold the same text as ColumnBeginTimeNew and ColumnEndTimeNew. They are also used
        /// to name and fill the time columns of the period table.
        /// </summary>
        private const string ColumnExceptionPeriodBeginTimeNew = "BeginTime";
        private const string ColumnExceptionPeriodEndTimeNew = "EndTime";

        #endregion

        #region Shared exceptions

        /// <summary>
        /// Target of the SharedException_OID foreign key. The rows and schema of this table are not
        /// changed here.
        /// </summary>
        private const string TableSharedExceptions = "UndtagelsesPerioder";

        #endregion

        #region Areas

        /// <summary>
        /// Area.MaximumStayTimeTable_OID holds a timetable OID, so its key is dropped and re-added
        /// and its type follows the timetable OID to BigInt.
        /// </summary>
        private const string TableArea = "Area";
        private const string ColumnAreaMaximumStayTimeTableOid = "MaximumStayTimeTable_OID";

        #endregion

        #region Timetables - Access Rights

        /// <summary>
        /// Both access right tables reference timetables through a TimeTableOID column that carries
        /// an IX_TimeTableOID index.
        /// </summary>
        private const string TableGroupDoorAccessRights = "GroupDoorAccessRights";
        private const string TablePersonDoorAccessRights = "PersonDoorAccessRights";
        private const string ColumnDoorAccessRightTimetableOid = "TimeTableOID";

        #endregion

        #region Object types

        /// <summary>
        /// Object type numbers handed to the raw data layer when loading rows and building new
        /// ones. ObjectTypeTimetable also supplies the base OID that SaveTimetables uses to
        /// classify legacy function values.
        /// </summary>
        private const int ObjectTypeTimetable = 10;

        private const int ObjectTypeTimetablePeriod = 11;

        private const int ObjectTypeTimetableException = 12;

        private const int ObjectTypeTimetableExceptionPeriod = 322;

        #endregion

        /// <summary>
        /// Passes a 30-minute span to DataDbUpdate.
        /// </summary>
        public Update_DataDb_20191030() : base(TimeSpan.FromMinutes(30.0))
        {
        }

        public override void Execute()
        {
            // Keys and indexes that reference the timetable OID come off first, because the OID
            // column and the columns that reference it change to BigInt and the timetable table is
            // renamed below.
            DropForeignKeysDependentObjects();

            DropForeignKeysTimetables();

            // Loading also deletes the legacy rows, so the tables are empty while their columns
            // and keys are rebuilt. Until SaveTimetables runs, the rows exist only in these four
            // collections.
            LoadTimetables(
                out var rawOldTimetables,
                out var rawOldTimetablePeriods,
                out var rawOldTimetableExceptions,
                out var rawOldTimetableExceptionPeriods);

            // The period table is renamed and re-keyed after the timetable table. Both must be in
            // their new shape before SaveTimetables reads their schemas.
            ModifyTableTimetables();
            ModifyTableTimetablePeriods();

            // The exception tables must exist before SaveTimetables reads their schemas and
            // inserts rows into them.
            CreateTableTimetableExceptions();
            CreateTableTimetableExceptionPeriods();

            SaveTimetables(
                rawOldTimetables,
                rawOldTimetablePeriods,
                rawOldTimetableExceptions,
                rawOldTimetableExceptionPeriods);

            // Keys among the timetable tables are added only after all rows are back, so the
            // inserts run without these keys in place.
            AddForeignKeysTimetables();

            // The referencing columns become BigInt here, matching Timetables.OID after
            // ModifyTableTimetables. AddForeignKeysDependentObjects then links them to that
            // column.
            ModifyTablesDependentObjects();

            AddForeignKeysDependentObjects();
        }

        /// <summary>
        /// Reads each legacy table into raw objects and then deletes the same rows. Timetables and
        /// periods are loaded and deleted in full using an empty condition. Exceptions and
        /// exception periods are loaded and deleted only where their owner is one of the loaded
        /// timetable OIDs.
        /// </summary>
        private void LoadTimetables(
            out IRawBaseTypeObjects rawOldTimetables,
            out IRawBaseTypeObjects rawOldTimetablePeriods,
            out IRawBaseTypeObjects rawOldTimetableExceptions,
            out IRawBaseTypeObjects rawOldTimetableExceptionPeriods)
        {
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawOldTimetables, ObjectTypeTimetable, DatabaseType, TableTimetablesOld);
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, TableTimetablesOld, string.Empty);

            RawDataLayerWrapped.LoadBaseTypeObjects(out rawOldTimetablePeriods, ObjectTypeTimetablePeriod, DatabaseType, TableTimetablePeriodsOld);
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, TableTimetablePeriodsOld, string.Empty);

            // With no timetables, both exception collections stay null. SaveTimetables reads them
            // only inside its loop over timetables, and that loop then has nothing to iterate.
            rawOldTimetableExceptions = null;
            rawOldTimetableExceptionPeriods = null;
            if (rawOldTimetables.Any())
            {
                // Builds an IN condition on Tidstabel_OID over the loaded OIDs; for example, OIDs
                // 5 and 9 match exceptions owned by 5 or 9. The same condition text is used for
                // the load and the delete, so both affect the same rows.
                var conditionException = SqlCondition.Get(
                    SqlCompareCondition.In(SqlField.Get(TableTimetableExceptionsOld, ColumnTimetableOidOld), rawOldTimetables.Select(t => t[ColumnOid]).ToList()), false);
                RawDataLayerWrapped.LoadBaseTypeObjects(
                    out rawOldTimetableExceptions,
                    ObjectTypeTimetableException,
                    DatabaseType, TableTimetableExceptionsOld,
                    conditionException.Condition.ToString());

                RawDataLayerWrapped.DeleteBaseTypeObjects(
                    DatabaseType, TableTimetableExceptionsOld,
                    conditionException.Condition.ToString());

                // Exception periods are matched on OwnerOid against the same list of timetable
                // OIDs.
                var conditionExceptionPeriod = SqlCondition.Get(
                    SqlCompareCondition.In(SqlField.Get(TableTimetableExceptionPeriodsOld, ColumnOwnerTimetableOid), rawOldTimetables.Select(t => t[ColumnOid]).ToList()), false);
                RawDataLayerWrapped.LoadBaseTypeObjects(
                    out rawOldTimetableExceptionPeriods,
                    ObjectTypeTimetableExceptionPeriod,
                    DatabaseType, TableTimetableExceptionPeriodsOld,
                    conditionExceptionPeriod.Condition.ToString());

                RawDataLayerWrapped.DeleteBaseTypeObjects(
                    DatabaseType, TableTimetableExceptionPeriodsOld,
                    conditionExceptionPeriod.Condition.ToString());
            }
        }

        /// <summary>
        /// Drop foreign keys from objects depending on timetables.
        /// </summary>
        private void DropForeignKeysDependentObjects()
        {
            // This is the timetable key to SpecialDayCalendars, named from the legacy table name.
            // AddForeignKeysDependentObjects re-adds it under a name derived from the new table
            // name.
            SchemaManipulator.DropForeignKeys(
               DatabaseType,
               TableTimetablesOld,
               new List<string>
               {
                   ForeignKeySetup.GetDefaultName(TableTimetablesOld, TableSpecialDayCalendars)
               });

            // The Area key is named from the column here, while the re-added key is named from the
            // Area and Timetables tables.
            SchemaManipulator.DropForeignKeys(
               DatabaseType, 
               TableArea,
               new List<string>
               {
                   ForeignKeySetup.GetDefaultName(TableArea, ColumnAreaMaximumStayTimeTableOid)
               });

            SchemaManipulator.DropForeignKeys(
               DatabaseType,
               TableGroupDoorAccessRights,
               new List<string>
               {
                   ForeignKeySetup.GetDefaultName(TableGroupDoorAccessRights, TableTimetablesOld)
               });
            // The TimeTableOID index is dropped before the column is altered to BigInt.
            // ModifyTablesDependentObjects re-creates it under the default index name.
            SchemaManipulator.DropIndexes(
               DatabaseType,
               TableGroupDoorAccessRights,
               new List<string>
               {
                   "IX_TimeTableOID"
               });

            SchemaManipulator.DropForeignKeys(DatabaseType,
                TablePersonDoorAccessRights,
                new List<string>
                {
                    ForeignKeySetup.GetDefaultName(TablePersonDoorAccessRights, TableTimetablesOld)
                });

            SchemaManipulator.DropIndexes(DatabaseType,
                TablePersonDoorAccessRights,
                new List<string>
                {
                    "IX_TimeTableOID"
                });
        }

        /// <summary>
        /// Drop foreign keys to be updated separately. Note, this does not refer to TimetablePeriods (OID is not referred). However,
        /// we drop the key to make sure the key wasn't based on wrong columns (OID and not Timetable_OID). 
        /// </summary>
        private void DropForeignKeysTimetables()
        {
            // The key is re-created in AddForeignKeysTimetables on Timetable_OID against
            // Timetables.OID.
            SchemaManipulator.DropForeignKeys(
               DatabaseType,
               TableTimetablePeriodsOld,
               new List<string>
               {
                   ForeignKeySetup.GetDefaultName(TableTimetablePeriodsOld, TableTimetablesOld)
               });
        }

        /// <summary>
        /// Turns the legacy timetable table into Timetables. It renames the name and date columns
        /// and widens OID to BigInt. The primary key and the Guid index are removed before the
        /// rename and the type change, then rebuilt with names derived from the new table name.
        /// </summary>
        private void ModifyTableTimetables()
        {
            var columnRenamings = new List<ColumnRenaming>
            {
                new ColumnRenaming(ColumnNameOld, ColumnNameNew),
                new ColumnRenaming(ColumnCreatedOld, ColumnCreatedNew),
                new ColumnRenaming(ColumnUpdatedOld, ColumnUpdatedNew)
            };

            var columnAlters = new List<ColumnAlter>
            {
                new ColumnAlter(ColumnOid, ULDataType.BigInt)
            };

            var primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableTimetablesNew),
                new List<string>
                {
                    ColumnOid
                });

            var indexSetups = new List<IndexSetup>
            {
                new IndexSetup(
                    IndexSetup.GetDefaultName(TableTimetablesNew, ColumnGuid, false),
                    ULIndexKeyType.Asc,
                    ColumnGuid)
            };

            // The primary key covers OID, which is altered below, so the key is dropped before the
            // alter and added again afterwards.
            SchemaManipulator.DropPrimaryKey(
                DatabaseType,
                TableTimetablesOld);

            SchemaManipulator.DropIndexes(
                DatabaseType,
                TableTimetablesOld,
                new List<string>
                {
                    IndexSetup.GetDefaultName(TableTimetablesOld, ColumnGuid, false)
                });

            // The rename runs before the column steps, so every later step addresses
            // TableTimetablesNew.
            SchemaManipulator.RenameTable(
                DatabaseType,
                TableTimetablesOld,
                TableTimetablesNew);

            SchemaManipulator.RenameColumns(
                DatabaseType,
                TableTimetablesNew,
                columnRenamings);

            SchemaManipulator.AlterColumns(
                DatabaseType,
                TableTimetablesNew,
                columnAlters);

            SchemaManipulator.AddPrimaryKey(
                DatabaseType,
                TableTimetablesNew,
                primaryKeySetup);

            SchemaManipulator.AddIndexes(
                DatabaseType,
                TableTimetablesNew,
                indexSetups);
        }

        /// <summary>
        /// Turns the legacy period table into TimetablePeriods. It renames Tabel_OID to
        /// Timetable_OID along with the day and time columns, widens Timetable_OID to BigInt to
        /// match Timetables.OID, and keys the table on all five columns.
        /// </summary>
        private void ModifyTableTimetablePeriods()
        {
            var columnRenamings = new List<ColumnRenaming>
            {
                new ColumnRenaming(ColumnTableOidOld, ColumnTimetableOidNew),
                new ColumnRenaming(ColumnBeginDayOld, ColumnBeginDayNew),
                new ColumnRenaming(ColumnBeginTimeOld, ColumnExceptionPeriodBeginTimeNew),
                new ColumnRenaming(ColumnEndDayOld, ColumnEndDayNew),
                new ColumnRenaming(ColumnEndTimeOld, ColumnExceptionPeriodEndTimeNew)
            };

            var columnAlters = new List<ColumnAlter>
            {
                new ColumnAlter(ColumnTimetableOidNew, ULDataType.BigInt)
            };

            // The key spans the whole period, so a timetable cannot hold two rows with the same
            // begin day, begin time, end day and end time. Such duplicates in legacy data would
            // collide when SaveTimetables inserts them.
            var primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableTimetablePeriodsNew),
                new List<string>
                {
                    ColumnTimetableOidNew, ColumnBeginDayNew, ColumnExceptionPeriodBeginTimeNew, ColumnEndDayNew, ColumnExceptionPeriodEndTimeNew
                });

            SchemaManipulator.DropPrimaryKey(
                DatabaseType,
                TableTimetablePeriodsOld);

            SchemaManipulator.RenameTable(
                DatabaseType,
                TableTimetablePeriodsOld,
                TableTimetablePeriodsNew);

            SchemaManipulator.RenameColumns(
                DatabaseType,
                TableTimetablePeriodsNew,
                columnRenamings);

            SchemaManipulator.AlterColumns(
                DatabaseType,
                TableTimetablePeriodsNew,
                columnAlters);

            SchemaManipulator.AddPrimaryKey(
                DatabaseType,
                TableTimetablePeriodsNew,
                primaryKeySetup);
        }

        /// <summary>
        /// Creates the new exception table empty. The third ColumnSetup flag is false for
        /// Timetable_OID, Priority and Active and true for the other columns, which SaveTimetables
        /// may fill with null.
        /// </summary>
        private void CreateTableTimetableExceptions()
        {
            var columnSetups = new List<ColumnSetup>
            {
                new ColumnSetup(ColumnTimetableOidNew, ULDataType.BigInt, false, false), 
                new ColumnSetup(ColumnPriorityNew, ULDataType.Int, false, false),
                new ColumnSetup(ColumnActiveNew, ULDataType.Bit, false, false),
                new ColumnSetup(ColumnNameNew, ULDataType.NVarChar(50), true, false),
                new ColumnSetup(ColumnFunctionType, ULDataType.Int, true, false),
                new ColumnSetup(ColumnFunctionValueNew, ULDataType.Int, true, false),
                new ColumnSetup(ColumnOtherTimetableOid, ULDataType.BigInt, true, false),
                new ColumnSetup(ColumnSharedExceptionOidNew, ULDataType.Int, true, false)
            };

            // The key on Timetable_OID and Priority makes each priority unique within a timetable.
            // For example, two legacy exceptions of timetable 7 that both have priority 1 would
            // collide on insert.
            var primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableTimetableExceptionsNew),
                new List<string>
                {
                    ColumnTimetableOidNew, ColumnPriorityNew
                });

            // One index covers FunctionType together with FunctionValue; the other covers
            // SharedException_OID alone.
            var indexSetups = new List<IndexSetup>
            {
                new IndexSetup(
                    IndexSetup.GetDefaultName(TableTimetableExceptionsNew, ColumnFunctionType, false),
                    ULIndexKeyType.Asc,
                    ColumnFunctionType, ColumnFunctionValueNew),
                new IndexSetup(
                    IndexSetup.GetDefaultName(TableTimetableExceptionsNew, ColumnSharedExceptionOidNew, false),
                    ULIndexKeyType.Asc,
                    ColumnSharedExceptionOidNew)
            };

            SchemaManipulator.CreateTable(
                DatabaseType,
                TableTimetableExceptionsNew,
                columnSetups);

            SchemaManipulator.AddPrimaryKey(
                DatabaseType,
                TableTimetableExceptionsNew,
                primaryKeySetup);

            SchemaManipulator.AddIndexes(
                DatabaseType,
                TableTimetableExceptionsNew,
                indexSetups);
        }

        /// <summary>
        /// Exception periods are keyed by timetable, by the priority of their exception and by
        /// their own priority. This lets one exception hold several periods that differ in
        /// Priority.
        /// </summary>
        private void CreateTableTimetableExceptionPeriods()
        {
            var columnSetups = new List<ColumnSetup>
            {
                new ColumnSetup(ColumnTimetableOidNew, ULDataType.BigInt, false, false),
                new ColumnSetup(ColumnExceptionPriorityNew, ULDataType.Int, false, false), 
                new ColumnSetup(ColumnPriorityNew, ULDataType.Int, false, false),
                new ColumnSetup(ColumnNameNew, ULDataType.NVarChar(50), true, false),
                new ColumnSetup(ColumnExceptionPeriodBeginTimeNew, ULDataType.DateTime, true, false),
                new ColumnSetup(ColumnExceptionPeriodEndTimeNew, ULDataType.DateTime, true, false)
            };

            var primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName(TableTimetableExceptionPeriodsNew),
                new List<string>
                {
                    ColumnTimetableOidNew, ColumnExceptionPriorityNew, ColumnPriorityNew
                });

            SchemaManipulator.CreateTable(
                DatabaseType,
                TableTimetableExceptionPeriodsNew,
                columnSetups);

            SchemaManipulator.AddPrimaryKey(
                DatabaseType,
                TableTimetableExceptionPeriodsNew,
                primaryKeySetup);
        }

        /// <summary>
        /// Writes the data back in the new shape, one timetable at a time. Each timetable is saved
        /// first, then its periods, exceptions and exception periods, which are found by comparing
        /// each child's owner column with the timetable's OID. The filters scan each whole child
        /// list once per timetable, and a child whose owner matches no loaded timetable is never
        /// written.
        /// </summary>
        private void SaveTimetables(
            IRawBaseTypeObjects rawOldTimetables,
            IRawBaseTypeObjects rawOldTimetablePeriods,
            IRawBaseTypeObjects rawOldTimetableExceptions,
            IRawBaseTypeObjects rawOldTimetableExceptionPeriods)
        {
            // Schemas are read from tables that only exist after the Modify and Create steps, so
            // this method must run after them.
            RawDataLayerWrapped.GetSchema(out var schemaColumnTimetable, DatabaseType, TableTimetablesNew);
            RawDataLayerWrapped.GetSchema(out var schemaColumnTimetablePeriod, DatabaseType, TableTimetablePeriodsNew);
            RawDataLayerWrapped.GetSchema(out var schemaColumnTimetableException, DatabaseType, TableTimetableExceptionsNew);
            RawDataLayerWrapped.GetSchema(out var schemaColumnTimetableExceptionPeriod, DatabaseType, TableTimetableExceptionPeriodsNew);

            foreach (var rawOldTimetable in rawOldTimetables)
            {
                // The OID and Guid carry over, so the rows that reference timetables keep pointing
                // at the same OIDs.
                var rawTimetable = new RawBaseTypeObject(ObjectTypeTimetable, schemaColumnTimetable);
                rawTimetable[ColumnOid] = rawOldTimetable[ColumnOid];
                rawTimetable[ColumnGuid] = rawOldTimetable[ColumnGuid];
                rawTimetable[ColumnNameNew] = rawOldTimetable[ColumnNameOld];
                rawTimetable[ColumnNote] = rawOldTimetable[ColumnNote];
                rawTimetable[ColumnCreatedNew] = rawOldTimetable[ColumnCreatedOld];
                rawTimetable[ColumnUpdatedNew] = rawOldTimetable[ColumnUpdatedOld];
                rawTimetable[ColumnUseSpecialDayCalendar] = rawOldTimetable[ColumnUseSpecialDayCalendar];
                rawTimetable[ColumnSpecialDayCalendarOid] = rawOldTimetable[ColumnSpecialDayCalendarOid];

                RawDataLayerWrapped.SaveBaseTypeObject(rawTimetable, DatabaseType, TableTimetablesNew);

                // Equals(object, object) compares the boxed values, so an owner and an OID match
                // only when both their runtime type and their value are the same.
                foreach (var rawOldPeriod in rawOldTimetablePeriods.Where(p => Equals(p[ColumnTableOidOld], rawOldTimetable[ColumnOid])))
                {
                    var rawTimetablePeriod = new RawBaseTypeObject(ObjectTypeTimetablePeriod, schemaColumnTimetablePeriod);
                    rawTimetablePeriod[ColumnTimetableOidNew] = rawOldTimetable[ColumnOid];
                    rawTimetablePeriod[ColumnBeginDayNew] = rawOldPeriod[ColumnBeginDayOld];
                    rawTimetablePeriod[ColumnExceptionPeriodBeginTimeNew] = rawOldPeriod[ColumnBeginTimeOld];
                    rawTimetablePeriod[ColumnEndDayNew] = rawOldPeriod[ColumnEndDayOld];
                    rawTimetablePeriod[ColumnExceptionPeriodEndTimeNew] = rawOldPeriod[ColumnEndTimeOld];

                    RawDataLayerWrapped.SaveBaseTypeObject(rawTimetablePeriod, DatabaseType, TableTimetablePeriodsNew);
                }

                foreach (var rawOldException in rawOldTimetableExceptions.Where(e => Equals(e[ColumnTimetableOidOld], rawOldTimetable[ColumnOid])))
                {
                    // old name could be an empty string
                    object name = null;
                    // Only a non-empty string is kept. A null, empty or non-string name is written
                    // as null.
                    if (rawOldException[ColumnNameOld] is string oldNameString && !string.IsNullOrEmpty(oldNameString))
                    {
                        name = oldNameString;
                    }

                    // define condition and other timetable OID
                    object columnFunctionValueValue = null;
                    object otherOid = null;
                    // A non-int Funktion leaves both targets null. An int above the base OID of
                    // object type 10 is treated as another timetable's OID, and an int up to that
                    // base is treated as a plain function value. For example, with base B, B+3
                    // goes to OtherTimetable_OID and 2 goes to FunctionValue.
                    if (rawOldException[ColumnFunctionValueOld] is int functionValue)
                    {
                        if (functionValue > UniLockOID.GetBaseOID(ObjectTypeTimetable))
                        {
                            otherOid = functionValue;
                        }
                        else
                        {
                            columnFunctionValueValue = functionValue;
                        }
                    }

                    // shared exception
                    object sharedExceptionOid = null;
                    // Zero, negative and non-int values become null, so the SharedException_OID
                    // foreign key added later only sees positive OIDs.
                    if (rawOldException[ColumnSharedExceptionOidOld] is int oldSharedExceptionOid && oldSharedExceptionOid > 0)
                    {
                        sharedExceptionOid = oldSharedExceptionOid;
                    }

                    var rawRawTimetableException = new RawBaseTypeObject(ObjectTypeTimetableException, schemaColumnTimetableException);
                    // The owner is taken from the timetable's OID, which the filter above has
                    // already found equal to the legacy Tidstabel_OID.
                    rawRawTimetableException[ColumnTimetableOidNew] = rawOldTimetable[ColumnOid];
                    rawRawTimetableException[ColumnPriorityNew] = rawOldException[ColumnPriorityOld];
                    rawRawTimetableException[ColumnActiveNew] = rawOldException[ColumnActiveOld];
                    rawRawTimetableException[ColumnNameNew] = name;
                    // FunctionType is read from the legacy row under its new column name. Only a
                    // null value takes the fallback.
                    rawRawTimetableException[ColumnFunctionType] = rawOldException[ColumnFunctionType] ?? 1; // Old exceptions are only possible to define as holiday.
                    rawRawTimetableException[ColumnFunctionValueNew] = columnFunctionValueValue;
                    rawRawTimetableException[ColumnOtherTimetableOid] = otherOid;
                    rawRawTimetableException[ColumnSharedExceptionOidNew] = sharedExceptionOid;

                    RawDataLayerWrapped.SaveBaseTypeObject(rawRawTimetableException, DatabaseType, TableTimetableExceptionsNew);
                }

                foreach (var rawOldExceptionPeriod in rawOldTimetableExceptionPeriods.Where(ep => Equals(ep[ColumnOwnerTimetableOid], rawOldTimetable[ColumnOid])))
                {
                    // old name could be an empty string
                    object name = null;
                    if (rawOldExceptionPeriod[ColumnExceptionPeriodNameOld] is string oldNameString && !string.IsNullOrEmpty(oldNameString))
                    {
                        name = oldNameString;
                    }

                    var rawRawTimetableExceptionPeriod = new RawBaseTypeObject(ObjectTypeTimetableExceptionPeriod, schemaColumnTimetableExceptionPeriod);
                    // The owner comes from the timetable being saved, which the filter matched
                    // against the legacy OwnerOid.
                    rawRawTimetableExceptionPeriod[ColumnTimetableOidNew] = rawOldTimetable[ColumnOid];
                    rawRawTimetableExceptionPeriod[ColumnExceptionPriorityNew] = rawOldExceptionPeriod[ColumnExceptionPriorityOld];
                    // The period's own priority is read from the legacy row under its new name,
                    // Priority, while the exception's priority comes from OwnerPriority.
                    rawRawTimetableExceptionPeriod[ColumnPriorityNew] = rawOldExceptionPeriod[ColumnPriorityNew];
                    rawRawTimetableExceptionPeriod[ColumnNameNew] = name;
                    rawRawTimetableExceptionPeriod[ColumnExceptionPeriodBeginTimeNew] = rawOldExceptionPeriod[ColumnExceptionPeriodBeginTimeOld];
                    rawRawTimetableExceptionPeriod[ColumnExceptionPeriodEndTimeNew] = rawOldExceptionPeriod[ColumnExceptionPeriodEndTimeOld];

                    RawDataLayerWrapped.SaveBaseTypeObject(rawRawTimetableExceptionPeriod, DatabaseType, TableTimetableExceptionPeriodsNew);
                }
            }
        }

        /// <summary>
        /// Links all three child tables to Timetables.OID through Timetable_OID, with Cascade as
        /// the first action. It also adds two keys on exceptions, to another timetable and to
        /// shared exceptions, with None for both actions.
        /// </summary>
        private void AddForeignKeysTimetables()
        {
            var foreignKeySetups = new List<ForeignKeySetup>
            {
                new ForeignKeySetup(
                    ULForeignKeyAction.Cascade,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableTimetablePeriodsNew, TableTimetablesNew),
                    ColumnTimetableOidNew,
                    TableTimetablesNew, ColumnOid)
            };

            SchemaManipulator.AddForeignKeys(
                DatabaseType,
                TableTimetablePeriodsNew,
                foreignKeySetups);

            // Both exception keys that point at Timetables would get the same default name, so the
            // OtherTimetable_OID key takes an _Other suffix.
            foreignKeySetups = new List<ForeignKeySetup>
            {
                new ForeignKeySetup(
                    ULForeignKeyAction.Cascade,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableTimetableExceptionsNew, TableTimetablesNew),
                    ColumnTimetableOidNew,
                    TableTimetablesNew, ColumnOid),
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableTimetableExceptionsNew, TableTimetablesNew)+"_Other",
                    ColumnOtherTimetableOid,
                    TableTimetablesNew, ColumnOid),
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableTimetableExceptionsNew, TableSharedExceptions),
                    ColumnSharedExceptionOidNew,
                    TableSharedExceptions, ColumnOid)
            };

            SchemaManipulator.AddForeignKeys(
                DatabaseType,
                TableTimetableExceptionsNew,
                foreignKeySetups);

            foreignKeySetups = new List<ForeignKeySetup>
            {
                new ForeignKeySetup(
                    ULForeignKeyAction.Cascade,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableTimetableExceptionPeriodsNew, TableTimetablesNew),
                    ColumnTimetableOidNew,
                    TableTimetablesNew, ColumnOid)
            };

            SchemaManipulator.AddForeignKeys(
                DatabaseType,
                TableTimetableExceptionPeriodsNew,
                foreignKeySetups);
        }

        /// <summary>
        /// Widens the timetable reference columns of Area and of both access right tables to
        /// BigInt. It then rebuilds the TimeTableOID indexes dropped at the start, under default
        /// names derived from each table.
        /// </summary>
        private void ModifyTablesDependentObjects()
        {
            var columnAlters = new List<ColumnAlter>
            {
                new ColumnAlter(ColumnAreaMaximumStayTimeTableOid, ULDataType.BigInt)
            };

            SchemaManipulator.AlterColumns(
                DatabaseType,
                TableArea,
                columnAlters);

            // One alter list serves both access right tables, because both use the TimeTableOID
            // column.
            columnAlters = new List<ColumnAlter>
            {
                new ColumnAlter(ColumnDoorAccessRightTimetableOid, ULDataType.BigInt)
            };

            var indexSetups = new List<IndexSetup>
            {
                new IndexSetup(
                    IndexSetup.GetDefaultName(TableGroupDoorAccessRights, ColumnDoorAccessRightTimetableOid, false),
                    ULIndexKeyType.Asc,
                    ColumnDoorAccessRightTimetableOid)
            };

            SchemaManipulator.AlterColumns(
                DatabaseType,
                TableGroupDoorAccessRights,
                columnAlters);

            SchemaManipulator.AddIndexes(
                DatabaseType,
                TableGroupDoorAccessRights,
                indexSetups);

            indexSetups = new List<IndexSetup>
            {
                new IndexSetup(
                    IndexSetup.GetDefaultName(TablePersonDoorAccessRights, ColumnDoorAccessRightTimetableOid, false),
                    ULIndexKeyType.Asc,
                    ColumnDoorAccessRightTimetableOid)
            };

            SchemaManipulator.AlterColumns(
                DatabaseType,
                TablePersonDoorAccessRights,
                columnAlters);

            SchemaManipulator.AddIndexes(
                DatabaseType,
                TablePersonDoorAccessRights,
                indexSetups);
        }

        /// <summary>
        /// Timetables refer to Special day calendars.
        /// </summary>
        private void AddForeignKeysDependentObjects()
        {
            // The timetable key to SpecialDayCalendars is named from the new table name. It
            // replaces the key dropped at the start under the legacy name.
            var foreignKeySetups = new List<ForeignKeySetup>
            {
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableTimetablesNew, TableSpecialDayCalendars),
                    ColumnSpecialDayCalendarOid,
                    TableSpecialDayCalendars, ColumnOid)
            };

            SchemaManipulator.AddForeignKeys(
                DatabaseType,
                TableTimetablesNew,
                foreignKeySetups);

            // The Area, GroupDoorAccessRights and PersonDoorAccessRights keys point at
            // Timetables.OID with None for both actions. They replace the keys dropped in
            // DropForeignKeysDependentObjects, and their referencing columns are already BigInt.
            foreignKeySetups = new List<ForeignKeySetup>
            {
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableArea, TableTimetablesNew),
                    ColumnAreaMaximumStayTimeTableOid,
                    TableTimetablesNew, ColumnOid)
            };

            SchemaManipulator.AddForeignKeys(
                DatabaseType,
                TableArea,
                foreignKeySetups);

            foreignKeySetups = new List<ForeignKeySetup>                
            {
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TableGroupDoorAccessRights, TableTimetablesNew),
                    ColumnDoorAccessRightTimetableOid,
                    TableTimetablesNew, ColumnOid)
            };

            SchemaManipulator.AddForeignKeys(
                DatabaseType,
                TableGroupDoorAccessRights,
                foreignKeySetups);

            foreignKeySetups = new List<ForeignKeySetup>
            {
                new ForeignKeySetup(
                    ULForeignKeyAction.None,
                    ULForeignKeyAction.None,
                    ForeignKeySetup.GetDefaultName(TablePersonDoorAccessRights, TableTimetablesNew),
                    ColumnDoorAccessRightTimetableOid,
                    TableTimetablesNew, ColumnOid)
            };

            SchemaManipulator.AddForeignKeys(
                DatabaseType,
                TablePersonDoorAccessRights,
                foreignKeySetups);
        }
    }
}
