/*
 * Moves exception periods out of the timetable-exception and shared-exception-period tables into a
 * new ExceptionList table, then drops the old period columns. Execute creates ExceptionList.
 * ConvertExistingExceptionPeriods reads its column list once and hands it to ConvertExceptions and
 * ConvertSharedExceptions, which build one ExceptionList record per source row. The copy must run
 * after the table exists and before the column drops, because the drops remove the PeriodeStart
 * and PeriodeSlut values the conversion reads.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	// ReSharper disable once InconsistentNaming
	class Update_DataDb_20150909 : DataDbUpdate
	{
		public override void Execute()
		{
			var exceptionListColumns = new List<ColumnSetup>
			{
				new ColumnSetup("OwnerOid", ULDataType.Int, false),
				new ColumnSetup("OwnerPriority", ULDataType.Int, false),
				new ColumnSetup("Priority", ULDataType.Int, false),
				new ColumnSetup("PeriodBegin", ULDataType.DateTime, true),
				new ColumnSetup("PeriodEnd", ULDataType.DateTime, true)
			};
			// Both converters write Priority 1, so converted rows differ only by owner and owner
			// priority.
			var exceptionListPk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("ExceptionList"), new List<string> { "OwnerOid", "OwnerPriority", "Priority" });

			SchemaManipulator.CreateTable(DatabaseType, "ExceptionList", exceptionListColumns, exceptionListPk);

			// Convert data
			ConvertExistingExceptionPeriods();

			var dropColumns = new List<string> { "PeriodeStart", "PeriodeSlut" };
			SchemaManipulator.DropColumns(DatabaseType, "TidstabelUndtagelser", dropColumns);

			// The second table's end column is spelled PeriodeSLut, matching the key
			// ConvertSharedExceptions reads.
			dropColumns = new List<string> { "PeriodeStart", "PeriodeSLut" };
			SchemaManipulator.DropColumns(DatabaseType, "UndtagelsesPerioder", dropColumns);
		}

		private void ConvertExistingExceptionPeriods()
		{
			List<string> tableExceptionFields;
			// The column list of the freshly created table shapes every new record, so it must be
			// read after CreateTable.
			RawDataLayerWrapped.GetSchema(out tableExceptionFields, DatabaseType, "ExceptionList");

			ConvertExceptions(tableExceptionFields);

			ConvertSharedExceptions(tableExceptionFields);
		}

		private void ConvertExceptions(List<string> tableExceptionFields)
		{
			IRawBaseTypeObjects timeTables;
			RawDataLayerWrapped.LoadBaseTypeObjects(out timeTables, ObjectTypes.Timetable, DatabaseType, "TidstabelUndtagelser", whereClause: null);

			// Groups each source row, paired with its new ExceptionList record, by timetable OID;
			// for example, two rows for timetable 7 with Prioritet 1 and 2 give records (7,1,1)
			// and (7,2,1).
			var timeTableExceptions = new Dictionary<uint, List<Tuple<IRawBaseTypeObject, IRawBaseTypeObject>>>();
			foreach (var timeTableException in timeTables)
			{
				var tableOid = Convert.ToUInt32(timeTableException["Tidstabel_OID"]);
				List<Tuple<IRawBaseTypeObject, IRawBaseTypeObject>> exceptions;
				if (!timeTableExceptions.TryGetValue(tableOid, out exceptions))
				{
					exceptions = new List<Tuple<IRawBaseTypeObject, IRawBaseTypeObject>>();
				}

				// A missing period column falls back to DatetimeExtensions.MinValueDB instead of
				// failing.
				var exception = new RawBaseTypeObject(ObjectTypes.TableException, tableExceptionFields)
				{
					["OwnerOid"] = tableOid,
					["OwnerPriority"] = timeTableException["Prioritet"],
					["Priority"] = 1,
					["PeriodBegin"] = timeTableException.TryGetValue("PeriodeStart", out object value) ? value : DatetimeExtensions.MinValueDB,
					["PeriodEnd"] = timeTableException.TryGetValue("PeriodeSlut", out value) ? value : DatetimeExtensions.MinValueDB
				};
				exceptions.Add(new Tuple<IRawBaseTypeObject, IRawBaseTypeObject>(timeTableException, exception));

				// Storing the list back registers a newly created list; for an existing list it
				// changes nothing.
				timeTableExceptions[tableOid] = exceptions;
			}

			// For each timetable, remove existing exceptions
			// Save new exceptions
			foreach (var exceptionsPerTable in timeTableExceptions)
			{
				// All of a timetable's old rows are deleted before any are written back, so each
				// original row is saved again once, with its name truncated.
				RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "TidstabelUndtagelser", "Tidstabel_OID", exceptionsPerTable.Key);
				foreach (var exception in exceptionsPerTable.Value)
				{
					SaveTimetableException(exception.Item1, "TidstabelUndtagelser");
					SaveTableException(exception.Item2, "ExceptionList");
				}
			}
		}

		private void ConvertSharedExceptions(List<string> tableExceptionFields)
		{
			IRawBaseTypeObjects exceptionPeriods;
			RawDataLayerWrapped.LoadBaseTypeObjects(out exceptionPeriods, ObjectTypes.ExceptionPeriod, DatabaseType, "UndtagelsesPerioder", whereClause: null);
			foreach (var exceptionPeriod in exceptionPeriods)
			{
				// Shared periods are owned by their own OID with OwnerPriority 0, and their source
				// rows are left in place.
				var exception = new RawBaseTypeObject(ObjectTypes.TableException, tableExceptionFields)
				{
					["OwnerOid"] = exceptionPeriod["OID"],
					["OwnerPriority"] = 0,
					["Priority"] = 1,
					["PeriodBegin"] = exceptionPeriod.TryGetValue("PeriodeStart", out object value) ? value : DatetimeExtensions.MinValueDB,
					["PeriodEnd"] = exceptionPeriod.TryGetValue("PeriodeSLut", out value) ? value : DatetimeExtensions.MinValueDB
				};
				SaveTableException(exception, "ExceptionList");
			}
		}

		private void SaveTimetableException(IRawBaseTypeObject timeTableException, string tableName)
		{
			// The name is cut to at most 50 characters before the row is saved back.
			timeTableException["Navn"] = timeTableException["Navn"].ToString().Truncate(50);
			RawDataLayerWrapped.SaveBaseTypeObject(timeTableException, DatabaseType, tableName, null);
		}

		private void SaveTableException(IRawBaseTypeObject tableException, string tableName)
		{
			// The condition matches on owner and owner priority only, not on Priority.
			ISqlLogicCondition whereCondition = new SqlLogicCondition(SqlCompareCondition.Equals("OwnerOid", tableException["OwnerOid"]), false);
			whereCondition.Append(SqlLogicOperator.And, SqlCompareCondition.Equals("OwnerPriority", tableException["OwnerPriority"]));

			RawDataLayerWrapped.SaveBaseTypeObject(tableException, DatabaseType, tableName, whereCondition.ToString());
		}
	}
}
