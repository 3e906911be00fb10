/*
 * Migrates a database's special day calendar data to a new schema. In the new schema, tables and
 * columns get English names, period types belong to a calendar, and timetables, security
 * timetables and timetable exceptions refer to that calendar. Execute runs a fixed sequence: drop
 * the period table's foreign keys, read and empty the three calendar tables, reshape them, write
 * the kept rows back parent before child, then add keys again. The dependent tables follow the
 * same load, alter, save and add-keys pattern, and their save step reuses the loaded calendar and
 * old period types to rewrite references. Rows travel as IRawBaseTypeObject records keyed by
 * column name, built against the schema read after each table is altered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.SharedLibrary.Sql;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	/// <summary>
	/// Execute is the single entry point and passes all loaded rows between steps as locals, so the
	/// class holds nothing but constants.
	/// </summary>
	internal class Update_DataDb_20191029 : DataDbUpdate
	{
		#region Fields...
		/// <summary>
		/// Names come in pairs: the Dk constant is the name before this update and the Uk constant
		/// the name after RenameTable or ColumnRenaming; a constant with only one name is never
		/// renamed here.
		/// </summary>
		private const string TableSpecialDayCalendarsDk = "SpecialdagsKalendere";
		private const string TableSpecialDayCalendarsUk = "SpecialDayCalendars";

		private const string TableSpecialDayCalendarPeriodsDk = "KalenderPerioder";
		private const string TableSpecialDayCalendarPeriodsUk = "SpecialDayCalendarPeriods";

		private const string TableSpecialDayCalendarPeriodTypesDk = "PeriodeTyper";
		private const string TableSpecialDayCalendarPeriodTypesUk = "SpecialDayCalendarPeriodTypes";

		private const string TableSecurityTimetables = "SikkerhedsniveauTidstabeller";
		private const string TableTimetables = "Tidstabeller";
		private const string TableTimetableExceptionsDk = "TidstabelUndtagelser";

		private const string ColumnOid = "OID";
		private const string ColumnNameDk = "Navn";
		private const string ColumnNameUk = "Name";
		private const string ColumnCreatedDk = "Oprettet";
		private const string ColumnCreatedUk = "Created";
		private const string ColumnUpdatedDk = "Aendret";
		private const string ColumnUpdatedUk = "Updated";
		private const string ColumnNote = "Note";

		private const string ColumnPeriodBeginDk = "Start";
		private const string ColumnPeriodBeginUk = "PeriodBegin";
		private const string ColumnPeriodEndDk = "Slut";
		private const string ColumnPeriodEndUk = "PeriodEnd";
		private const string ColumnLockedTypeDk = "FastlaastType";
		private const string ColumnLockedTypeUk = "LockedType";
		private const string ColumnPeriodTypeDk = "DagsType";
		private const string ColumnPeriodTypeUk = "PeriodType";

		private const string ColumnUseSpecialDayCalendar = "UseSpecialDayCalendar";
		private const string ColumnSpecialDayCalendarOidUk = "SpecialDayCalendar_OID";
		private const string ColumnPeriodTypeOidDk = "PeriodeType_OID";
		private const string ColumnTimetableOidDk = "Tidstabel_OID";
		private const string ColumnPriorityDk = "Prioritet";
		private const string ColumnFunctionTypeUk = "FunctionType";
		private const string ColumnFunctionDk = "Funktion";

		/// <summary>
		/// Object-type numbers handed to the raw load and save calls; SaveDependentObjects also
		/// compares them with the top byte of stored OIDs.
		/// </summary>
		private const int ObjectTypeSpecialDayCalendar = 7;
		private const int ObjectTypeSpecialDayCalendarPeriodType = 9;
		private const int ObjectTypeSpecialDayCalendarPeriod = 8;
		private const int ObjectTypeTimetable = 10;
		private const int ObjectTypeSecurityTimetable = 24;
		private const int ObjectTypeTimetableException = 12;
		#endregion

		public Update_DataDb_20191029() : base(TimeSpan.FromMinutes(30)) { }

		/// <summary>
		/// Each step depends on the one before; altering a table before loading it, for instance,
		/// would lose the rows that the Save methods write back.
		/// </summary>
		public override void Execute()
		{
			// The period table's keys go first so that emptying calendars and period types ahead
			// of periods, and renaming those tables, isn't constrained by references from periods.
			DropForeignKeysSpecialDayCalendar();

			LoadSpecialDayCalendar(out var rawOldCalendar, out var rawOldPeriodTypes, out var rawOldPeriods);
			ModifyTableSpecialDayCalendars();
			ModifyTableSpecialDayCalendarPeriodTypes();
			ModifyTableSpecialDayCalendarPeriods();
			// Calendar, then period types, then periods, so each row's parent exists before the
			// foreign keys go on. Period types now belong to a calendar; without one there is none
			// to attach them to.
			if (rawOldCalendar != null)
			{
				SaveSpecialDayCalendar(rawOldCalendar);
				SaveSpecialDayCalendarPeriodTypes(rawOldCalendar, rawOldPeriodTypes);
				SaveSpecialDayCalendarPeriods(rawOldCalendar, rawOldPeriodTypes, rawOldPeriods);
			}

			AddForeignKeySpecialDayCalendar();

			LoadDependentObjects(out var rawTimetables, out var rawSecurityTimetables, out var rawTimetableExceptions);
			ModifyTablesDependentObjects();
			// rawOldCalendar may be null here; SaveDependentObjects reads it with null-conditional
			// access, and rawOldPeriodTypes lets exceptions resolve their old period type
			// references.
			SaveDependentObjects(rawOldCalendar, rawOldPeriodTypes, rawTimetables, rawSecurityTimetables, rawTimetableExceptions);

			// These keys can be added now because every dependent row got the calendar OID (null
			// without a calendar) during the save.
			AddForeignKeysDependentObjects();
		}

		#region Eventhandling...
		private void DropForeignKeysSpecialDayCalendar()
		{
			// Only the period table's two keys, to calendars and to period types, are dropped, and
			// their names are built from the old Danish table names.
			SchemaManipulator.DropForeignKeys(DatabaseType, TableSpecialDayCalendarPeriodsDk, new List<string> { ForeignKeySetup.GetDefaultName(TableSpecialDayCalendarPeriodsDk, TableSpecialDayCalendarsDk), ForeignKeySetup.GetDefaultName(TableSpecialDayCalendarPeriodsDk, TableSpecialDayCalendarPeriodTypesDk) });
		}

		private void LoadSpecialDayCalendar(out IRawBaseTypeObject rawOldCalendar, out IRawBaseTypeObjects rawOldPeriodTypes, out IRawBaseTypeObjects rawOldPeriods)
		{
			// Each table is read in full and then emptied with an empty condition string, so the
			// loaded objects are the only copy of these rows until the Save methods write them
			// back.
			RawDataLayerWrapped.LoadBaseTypeObjects(out var rawOldCalendars, ObjectTypeSpecialDayCalendar, DatabaseType, TableSpecialDayCalendarsDk);
			RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, TableSpecialDayCalendarsDk, string.Empty);

			RawDataLayerWrapped.LoadBaseTypeObjects(out rawOldPeriodTypes, ObjectTypeSpecialDayCalendarPeriodType, DatabaseType, TableSpecialDayCalendarPeriodTypesDk);
			RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, TableSpecialDayCalendarPeriodTypesDk, string.Empty);

			RawDataLayerWrapped.LoadBaseTypeObjects(out rawOldPeriods, ObjectTypeSpecialDayCalendarPeriod, DatabaseType, TableSpecialDayCalendarPeriodsDk);
			RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, TableSpecialDayCalendarPeriodsDk, string.Empty);

			// Only the first calendar is kept. All period types, periods, timetables and
			// exceptions are attached to its OID. Without a calendar it is null: no calendar,
			// period type or period is written, and the timetables get no calendar OID.
			rawOldCalendar = rawOldCalendars.FirstOrDefault();
		}

		private void ModifyTableSpecialDayCalendars()
		{
			var columnsToDrop = new List<string> { "BrugFiktiveSpecialdage" };
			var columnsToRename = new List<ColumnRenaming>
			{
				new ColumnRenaming(ColumnNameDk, ColumnNameUk),
				new ColumnRenaming(ColumnCreatedDk, ColumnCreatedUk),
				new ColumnRenaming(ColumnUpdatedDk, ColumnUpdatedUk)
			};
			var columnsToAlter = new List<ColumnAlter>
			{
				new ColumnAlter(ColumnOid, ULDataType.BigInt)
			};
			var primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableSpecialDayCalendarsUk), new List<string> { ColumnOid });
            //I know it is strange the index is on name, but it is already in the db :-)
			var indexes = new List<IndexSetup> { new IndexSetup(IndexSetup.GetDefaultName(TableSpecialDayCalendarsUk, false), ULIndexKeyType.Clustered, ColumnNameUk) };

			// The old key must go before OID can be altered to BigInt, and both old names derive
			// from the Danish table name, so key and index are dropped before the rename and
			// rebuilt under English-derived names at the end.
			SchemaManipulator.DropPrimaryKey(DatabaseType, TableSpecialDayCalendarsDk);
			SchemaManipulator.DropIndexes(DatabaseType, TableSpecialDayCalendarsDk, IndexSetup.GetDefaultName(TableSpecialDayCalendarsDk, false));
			SchemaManipulator.RenameTable(DatabaseType, TableSpecialDayCalendarsDk, TableSpecialDayCalendarsUk);
			SchemaManipulator.DropColumns(DatabaseType, TableSpecialDayCalendarsUk, columnsToDrop);
			SchemaManipulator.RenameColumns(DatabaseType, TableSpecialDayCalendarsUk, columnsToRename);
			SchemaManipulator.AlterColumns(DatabaseType, TableSpecialDayCalendarsUk, columnsToAlter);
			SchemaManipulator.AddPrimaryKey(DatabaseType, TableSpecialDayCalendarsUk, primaryKey);
			SchemaManipulator.AddIndexes(DatabaseType, TableSpecialDayCalendarsUk, indexes);

			// Adds the Guid column that SaveSpecialDayCalendar fills with a fresh Guid.NewGuid()
			// value for the kept calendar.
			AddGuidUniqueIdentifierToTable(TableSpecialDayCalendarsUk, "Guid");
		}

		private void ModifyTableSpecialDayCalendarPeriodTypes()
		{
			// Dropping OID removes a period type's own identity; rows are then keyed by calendar
			// OID plus PeriodType, so two old types sharing one DagsType value, say both 3, would
			// map to the same key under the single kept calendar.
			var columnsToDrop = new List<string> { ColumnOid, ColumnCreatedDk, ColumnUpdatedDk };
			var columnsToRename = new List<ColumnRenaming>
			{
				new ColumnRenaming(ColumnNameDk, ColumnNameUk),
				new ColumnRenaming(ColumnPeriodTypeDk, ColumnPeriodTypeUk)
			};
			// PeriodType and the added calendar OID become primary key columns below, and key
			// columns can't hold nulls, hence the false flags here and in the ColumnSetup.
			var columnsToAlter = new List<ColumnAlter>
			{
				new ColumnAlter(ColumnPeriodTypeUk, false)
			};
			var columnsToAdd = new List<ColumnSetup>
			{
				new ColumnSetup(ColumnSpecialDayCalendarOidUk, ULDataType.BigInt, false)
			};
			var primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableSpecialDayCalendarPeriodTypesUk), new List<string> { ColumnSpecialDayCalendarOidUk, ColumnPeriodTypeUk });

			SchemaManipulator.DropPrimaryKey(DatabaseType, TableSpecialDayCalendarPeriodTypesDk);
			SchemaManipulator.DropIndexes(DatabaseType, TableSpecialDayCalendarPeriodTypesDk, "IX_Specialdage");
			SchemaManipulator.RenameTable(DatabaseType, TableSpecialDayCalendarPeriodTypesDk, TableSpecialDayCalendarPeriodTypesUk);
			SchemaManipulator.DropColumns(DatabaseType, TableSpecialDayCalendarPeriodTypesUk, columnsToDrop);
			SchemaManipulator.RenameColumns(DatabaseType, TableSpecialDayCalendarPeriodTypesUk, columnsToRename);
			SchemaManipulator.AlterColumns(DatabaseType, TableSpecialDayCalendarPeriodTypesUk, columnsToAlter);
			// Adding this non-null column succeeds because LoadSpecialDayCalendar has already
			// emptied the table; existing rows would have no value to put in it.
			SchemaManipulator.AddColumns(DatabaseType, TableSpecialDayCalendarPeriodTypesUk, columnsToAdd);
			SchemaManipulator.AddPrimaryKey(DatabaseType, TableSpecialDayCalendarPeriodTypesUk, primaryKey);
		}

		private void ModifyTableSpecialDayCalendarPeriods()
		{
			// Periods lose their link by period type OID; from now on they hold the PeriodType
			// value itself, which SaveSpecialDayCalendarPeriods copies from the matching old
			// period type.
			var columnsToDrop = new List<string> { ColumnPeriodTypeOidDk };
			var columnsToRename = new List<ColumnRenaming>
			{
				new ColumnRenaming("SpecialdagsKalender_OID", ColumnSpecialDayCalendarOidUk),
				new ColumnRenaming(ColumnPeriodBeginDk, ColumnPeriodBeginUk),
				new ColumnRenaming(ColumnPeriodEndDk, ColumnPeriodEndUk),
				new ColumnRenaming(ColumnLockedTypeDk, ColumnLockedTypeUk)
			};
			var columnsToAlter = new List<ColumnAlter>
			{
				new ColumnAlter(ColumnSpecialDayCalendarOidUk, ULDataType.BigInt)
			};
			var columnsToAdd = new List<ColumnSetup>
			{
				new ColumnSetup(ColumnPeriodTypeUk, ULDataType.TinyInt, true)
			};
			// A period is identified by calendar plus begin and end, so two old periods with equal
			// bounds can't both be written back.
			var primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableSpecialDayCalendarPeriodsUk), new List<string> { ColumnSpecialDayCalendarOidUk, ColumnPeriodBeginUk, ColumnPeriodEndUk });

			SchemaManipulator.DropPrimaryKey(DatabaseType, TableSpecialDayCalendarPeriodsDk);
			SchemaManipulator.RenameTable(DatabaseType, TableSpecialDayCalendarPeriodsDk, TableSpecialDayCalendarPeriodsUk);
			SchemaManipulator.DropColumns(DatabaseType, TableSpecialDayCalendarPeriodsUk, columnsToDrop);
			SchemaManipulator.RenameColumns(DatabaseType, TableSpecialDayCalendarPeriodsUk, columnsToRename);
			SchemaManipulator.AlterColumns(DatabaseType, TableSpecialDayCalendarPeriodsUk, columnsToAlter);
			SchemaManipulator.AddColumns(DatabaseType, TableSpecialDayCalendarPeriodsUk, columnsToAdd);
			SchemaManipulator.AddPrimaryKey(DatabaseType, TableSpecialDayCalendarPeriodsUk, primaryKey);
		}

		private void SaveSpecialDayCalendar(IRawBaseTypeObject rawOldCalendar)
		{
			// The schema is read after the table was reshaped, so the record uses the new column
			// names; the old OID is copied unchanged, which keeps valid the OID that period types,
			// periods and timetables are about to reference.
			RawDataLayerWrapped.GetSchema(out var columns, DatabaseType, TableSpecialDayCalendarsUk);
			var rawCalendar = new RawBaseTypeObject(ObjectTypeSpecialDayCalendar, columns)
			{
				["Guid"] = Guid.NewGuid(),
				[ColumnOid] = rawOldCalendar[ColumnOid],
				[ColumnNameUk] = rawOldCalendar[ColumnNameDk],
				[ColumnCreatedUk] = rawOldCalendar[ColumnCreatedDk],
				[ColumnUpdatedUk] = rawOldCalendar[ColumnUpdatedDk],
				[ColumnNote] = rawOldCalendar[ColumnNote]
			};

			RawDataLayerWrapped.SaveBaseTypeObject(rawCalendar, DatabaseType, TableSpecialDayCalendarsUk);
		}

		private void SaveSpecialDayCalendarPeriodTypes(IRawBaseTypeObject rawOldCalendar, IRawBaseTypeObjects rawOldPeriodTypes)
		{
			RawDataLayerWrapped.GetSchema(out var columns, DatabaseType, TableSpecialDayCalendarPeriodTypesUk);

			// Every old type is written under the one kept calendar's OID; the type's own old OID
			// is not carried over, since that column no longer exists.
			foreach (var rawOldPeriodType in rawOldPeriodTypes)
			{
				var rawCalendarPeriodType = new RawBaseTypeObject(ObjectTypeSpecialDayCalendarPeriodType, columns)
				{
					[ColumnSpecialDayCalendarOidUk] = rawOldCalendar[ColumnOid],
					[ColumnNameUk] = rawOldPeriodType[ColumnNameDk],
					[ColumnPeriodTypeUk] = rawOldPeriodType[ColumnPeriodTypeDk]
				};

				RawDataLayerWrapped.SaveBaseTypeObject(rawCalendarPeriodType, DatabaseType, TableSpecialDayCalendarPeriodTypesUk);
			}
		}

		private void SaveSpecialDayCalendarPeriods(IRawBaseTypeObject rawOldCalendar, IRawBaseTypeObjects rawOldPeriodTypes, IRawBaseTypeObjects rawOldPeriods)
		{
			RawDataLayerWrapped.GetSchema(out var columns, DatabaseType, TableSpecialDayCalendarPeriodsUk);

			foreach (var rawOldPeriod in rawOldPeriods)
			{
				// Resolves the period's old PeriodeType_OID against the loaded types with object
				// Equals, which needs value and boxed type to match. Example: PeriodeType_OID 42
				// finds the type whose OID is 42 and copies its DagsType, say 2; with no match the
				// period gets CalendarPeriodType.Specific.
				var rawOldPeriodType = rawOldPeriodTypes.FirstOrDefault(t => Equals(t[ColumnOid], rawOldPeriod[ColumnPeriodTypeOidDk]));
				var rawCalendarPeriod = new RawBaseTypeObject(ObjectTypeSpecialDayCalendarPeriod, columns)
				{
					[ColumnSpecialDayCalendarOidUk] = rawOldCalendar[ColumnOid],
					[ColumnPeriodBeginUk] = rawOldPeriod[ColumnPeriodBeginDk],
					[ColumnPeriodEndUk] = rawOldPeriod[ColumnPeriodEndDk],
					[ColumnLockedTypeUk] = rawOldPeriod[ColumnLockedTypeDk],
					[ColumnPeriodTypeUk] = rawOldPeriodType == null ? CalendarPeriodType.Specific : rawOldPeriodType[ColumnPeriodTypeDk]
				};

				RawDataLayerWrapped.SaveBaseTypeObject(rawCalendarPeriod, DatabaseType, TableSpecialDayCalendarPeriodsUk);
			}
		}

		private void AddForeignKeySpecialDayCalendar()
		{
			ULForeignKeyAction ea;
			ULForeignKeyAction da;

			// Special day calendar period types.
			ea = ULForeignKeyAction.Cascade;
			da = ULForeignKeyAction.Cascade;
			// Period types reference calendars with Cascade for both actions, while periods below
			// reference calendars with NoAction for both.
			var fkSetup = new List<ForeignKeySetup>
			{
				new ForeignKeySetup(
					ea, da,
					ForeignKeySetup.GetDefaultName(TableSpecialDayCalendarPeriodTypesUk, TableSpecialDayCalendarsUk),
					ColumnSpecialDayCalendarOidUk,
					TableSpecialDayCalendarsUk, ColumnOid)
			};
			SchemaManipulator.AddForeignKeys(DatabaseType, TableSpecialDayCalendarPeriodTypesUk, fkSetup);

			// Special day calendar periods.
			ea = ULForeignKeyAction.NoAction;
			da = ULForeignKeyAction.NoAction;
			// The period-to-type key is composite, matching SpecialDayCalendar_OID and PeriodType
			// together, so a period with a non-null PeriodType needs a type with that value under
			// the same calendar; this is why types are saved before periods.
			fkSetup = new List<ForeignKeySetup>
			{
				new ForeignKeySetup(
					ea, da,
					ForeignKeySetup.GetDefaultName(TableSpecialDayCalendarPeriodsUk, TableSpecialDayCalendarsUk),
					ColumnSpecialDayCalendarOidUk,
					TableSpecialDayCalendarsUk, ColumnOid),
				new ForeignKeySetup(ULForeignKeyAction.Cascade,
					da,
					ForeignKeySetup.GetDefaultName(TableSpecialDayCalendarPeriodsUk, TableSpecialDayCalendarPeriodTypesUk),
					new List<string> { ColumnSpecialDayCalendarOidUk, ColumnPeriodTypeUk },
					TableSpecialDayCalendarPeriodTypesUk,
					new List<string> { ColumnSpecialDayCalendarOidUk, ColumnPeriodTypeUk })
			};
			SchemaManipulator.AddForeignKeys(DatabaseType, TableSpecialDayCalendarPeriodsUk, fkSetup);
		}

		private void LoadDependentObjects(out IRawBaseTypeObjects rawTimetables, out IRawBaseTypeObjects rawSecurityTimetables, out IRawBaseTypeObjects rawTimetableExceptions)
		{
			// These tables are read before ModifyTablesDependentObjects adds columns, so each
			// row's Fields lists only old columns; unlike the calendar tables, they are not
			// emptied.
			RawDataLayerWrapped.LoadBaseTypeObjects(out rawTimetables, ObjectTypeTimetable, DatabaseType, TableTimetables);
			RawDataLayerWrapped.LoadBaseTypeObjects(out rawSecurityTimetables, ObjectTypeSecurityTimetable, DatabaseType, TableSecurityTimetables);
			RawDataLayerWrapped.LoadBaseTypeObjects(out rawTimetableExceptions, ObjectTypeTimetableException, DatabaseType, TableTimetableExceptionsDk);
		}

		private void ModifyTablesDependentObjects()
		{
			// Both new columns take the true flag, unlike the key columns added to the calendar
			// tables, and these tables still hold their rows when the columns are added.
			var columnsToAdd = new List<ColumnSetup>
			{
				new ColumnSetup(ColumnUseSpecialDayCalendar, ULDataType.Bit, true),
				new ColumnSetup(ColumnSpecialDayCalendarOidUk, ULDataType.BigInt, true)
			};
			SchemaManipulator.AddColumns(DatabaseType, TableTimetables, columnsToAdd);
			SchemaManipulator.AddColumns(DatabaseType, TableSecurityTimetables, columnsToAdd);

			columnsToAdd = new List<ColumnSetup>
			{
				new ColumnSetup(ColumnFunctionTypeUk, ULDataType.Int, true)
			};
			// FunctionType is added only to the exceptions table; the existing Funktion column
			// stays and is rewritten per row in SaveDependentObjects.
			SchemaManipulator.AddColumns(DatabaseType, TableTimetableExceptionsDk, columnsToAdd);
		}

		private void SaveDependentObjects(IRawBaseTypeObject rawOldCalendar, IRawBaseTypeObjects rawOldPeriodTypes, IRawBaseTypeObjects rawTimetables, IRawBaseTypeObjects rawSecurityTimetables, IRawBaseTypeObjects rawTimetableExceptions)
		{
			RawDataLayerWrapped.GetSchema(out var columnsInTimeTable, DatabaseType, TableTimetables);
			foreach (var rawOldTimeTable in rawTimetables)
			{
				// Presets UseSpecialDayCalendar to 1 and the calendar OID (null with no calendar),
				// then copies every old field; the old row has no fields for the new columns, so
				// the presets survive the copy.
				var rawNewTimeTable = new RawBaseTypeObject(ObjectTypeTimetable, columnsInTimeTable)
				{
					[ColumnUseSpecialDayCalendar] = 1,
					[ColumnSpecialDayCalendarOidUk] = rawOldCalendar?[ColumnOid]
				};
				foreach (var field in rawOldTimeTable.Fields)
				{
					rawNewTimeTable[field] = rawOldTimeTable[field];
				}

				// Saved with a condition on the row's own OID, unlike the calendar rows, which
				// were saved with none after their tables were emptied.
				var tableCondition =
					SqlCondition.Get(SqlCompareCondition.Equals(ColumnOid, rawNewTimeTable[ColumnOid])).Condition;
				RawDataLayerWrapped.SaveBaseTypeObject(rawNewTimeTable, DatabaseType, TableTimetables, tableCondition.ToString());
			}

			RawDataLayerWrapped.GetSchema(out var columnsInSecTimeTable, DatabaseType, TableSecurityTimetables);
            foreach (var rawOldSecurityTimetable in rawSecurityTimetables)
			{
				// Same steps as for timetables, built against the security timetable schema.
				var rawNewSecTimeTable = new RawBaseTypeObject(ObjectTypeSecurityTimetable, columnsInSecTimeTable)
				{
					[ColumnUseSpecialDayCalendar] = 1,
					[ColumnSpecialDayCalendarOidUk] = rawOldCalendar?[ColumnOid]
				};
				foreach (var field in rawOldSecurityTimetable.Fields)
				{
					rawNewSecTimeTable[field] = rawOldSecurityTimetable[field];
				}

				var tableCondition =
					SqlCondition.Get(SqlCompareCondition.Equals(ColumnOid, rawNewSecTimeTable[ColumnOid])).Condition;
				RawDataLayerWrapped.SaveBaseTypeObject(rawNewSecTimeTable, DatabaseType, TableSecurityTimetables, tableCondition.ToString());
			}

			RawDataLayerWrapped.GetSchema(out var columnsInTimeTableExceptions, DatabaseType, TableTimetableExceptionsDk);
			foreach (var rawTimetableException in rawTimetableExceptions)
			{
				var rawNewExceptionNewTimeTable = new RawBaseTypeObject(ObjectTypeTimetableException, columnsInTimeTableExceptions)
				{
					[ColumnTimetableOidDk] = rawOldCalendar?[ColumnOid]
				};
				// Every field except Funktion is copied; Funktion is set in the switch below
				// according to what its old value refers to.
				foreach (var field in rawTimetableException.Fields.Where(f => !f.Equals(ColumnFunctionDk)))
				{
					rawNewExceptionNewTimeTable[field] = rawTimetableException[field];
				}

				// The top byte of an int OID is taken as its object type and compared with the
				// ObjectType constants; a non-int value gives 0, which matches no case. Example:
				// 0x0A000005 >> 24 is 10, ObjectTypeTimetable, and 0x18000003 >> 24 is 24,
				// ObjectTypeSecurityTimetable.
				var timetableOid = rawTimetableException[ColumnTimetableOidDk] is int ? (int)rawTimetableException[ColumnTimetableOidDk] >> 24 : 0;
				var functionOid = rawTimetableException[ColumnFunctionDk] is int ? (int)rawTimetableException[ColumnFunctionDk] >> 24 : 0;
				// A timetable OID whose top byte is neither 10 nor 24 matches no case, so the row
				// is saved with neither FunctionType nor Funktion assigned by this method.
				switch (timetableOid)
				{
					case ObjectTypeTimetable:
						switch (functionOid)
						{
							// Funktion referring to a timetable gives FunctionType 3 and keeps
							// that OID in Funktion.
							case ObjectTypeTimetable:
								rawNewExceptionNewTimeTable[ColumnFunctionTypeUk] = 3;
								rawNewExceptionNewTimeTable[ColumnFunctionDk] = rawTimetableException[ColumnFunctionDk];
								break;
							// Funktion referring to an old period type gives FunctionType 4; since
							// period types lost their OIDs, the value is replaced by that type's
							// DagsType, or by CalendarPeriodType.Specific when no loaded type has
							// that OID.
							case ObjectTypeSpecialDayCalendarPeriodType:
								rawNewExceptionNewTimeTable[ColumnFunctionTypeUk] = 4;
								var periodType =
									rawOldPeriodTypes.FirstOrDefault(
										t => Equals(t[ColumnOid], rawTimetableException[ColumnFunctionDk]));
								rawNewExceptionNewTimeTable[ColumnFunctionDk] = periodType == null ? CalendarPeriodType.Specific : periodType[ColumnPeriodTypeDk];
								break;
							default:
								// Example: Funktion 2 gives 2 >> 24 = 0, lands here and yields
								// FunctionType 2; Funktion 1, or any non-int value, yields 1.
								// Funktion itself is cleared in both cases.
								rawNewExceptionNewTimeTable[ColumnFunctionTypeUk] = rawTimetableException[ColumnFunctionDk] is int && (int)rawTimetableException[ColumnFunctionDk] == 2 ? 2 : 1;
								rawNewExceptionNewTimeTable[ColumnFunctionDk] = null;
								break;
						}
						break;
					case ObjectTypeSecurityTimetable:
						switch (functionOid)
						{
							case ObjectTypeSecurityTimetable:
								rawNewExceptionNewTimeTable[ColumnFunctionTypeUk] = 3;
								rawNewExceptionNewTimeTable[ColumnFunctionDk] = rawTimetableException[ColumnFunctionDk];
								break;
							case ObjectTypeSpecialDayCalendarPeriodType:
								rawNewExceptionNewTimeTable[ColumnFunctionTypeUk] = 4;
								var periodType =
									rawOldPeriodTypes.FirstOrDefault(
										t => Equals(t[ColumnOid], rawTimetableException[ColumnFunctionDk]));
								rawNewExceptionNewTimeTable[ColumnFunctionDk] = periodType == null ? CalendarPeriodType.Specific : periodType[ColumnPeriodTypeDk];
								break;
							default:
								// Unlike the timetable branch, this default keeps the old Funktion
								// value and always uses FunctionType 1.
								rawNewExceptionNewTimeTable[ColumnFunctionTypeUk] = 1;
								rawNewExceptionNewTimeTable[ColumnFunctionDk] = rawTimetableException[ColumnFunctionDk];
								break;
						}
						break;
				}

				// An exception row is matched by timetable OID and priority together, with the
				// values taken from the newly built record.
				var condition =
					SqlCondition.Get(SqlCompareCondition.Equals(ColumnTimetableOidDk, rawNewExceptionNewTimeTable[ColumnTimetableOidDk]))
						.And(SqlCompareCondition.Equals(ColumnPriorityDk, rawNewExceptionNewTimeTable[ColumnPriorityDk]))
						.Condition;
				RawDataLayerWrapped.SaveBaseTypeObject(rawNewExceptionNewTimeTable, DatabaseType, TableTimetableExceptionsDk, condition.ToString());
			}
		}

		/// <summary>
		/// Both keys use NoAction for both actions, so timetables and security timetables get no
		/// cascaded changes from the calendar table, unlike period types.
		/// </summary>
		private void AddForeignKeysDependentObjects()
		{
			// Adding the Special day calendar ID to Timetables.
			ULForeignKeyAction ea = ULForeignKeyAction.NoAction;
			ULForeignKeyAction da = ULForeignKeyAction.NoAction;
			var fkSetup = new List<ForeignKeySetup>
			{
				new ForeignKeySetup(
					ea, da,
					ForeignKeySetup.GetDefaultName(TableTimetables, TableSpecialDayCalendarsUk),
					ColumnSpecialDayCalendarOidUk,
					TableSpecialDayCalendarsUk, ColumnOid)
			};
			SchemaManipulator.AddForeignKeys(DatabaseType, TableTimetables, fkSetup);

			// Adding the Special day calendar ID to Security timetables.
			ea = ULForeignKeyAction.NoAction;
			da = ULForeignKeyAction.NoAction;
			fkSetup = new List<ForeignKeySetup>
			{
				new ForeignKeySetup(
					ea, da,
					ForeignKeySetup.GetDefaultName(TableSecurityTimetables, TableSpecialDayCalendarsUk),
					ColumnSpecialDayCalendarOidUk,
					TableSpecialDayCalendarsUk, ColumnOid)
			};
			SchemaManipulator.AddForeignKeys(DatabaseType, TableSecurityTimetables, fkSetup);
		}
		#endregion
	}
}
