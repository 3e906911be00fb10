/*
 * Builds an Entity Framework filter expression over LogEntries that selects operator-action log
 * records, then hands it to the inherited LoadlogsFromPredicate to fetch them. LoadLogs ANDs
 * together a date-range part, an operator-invoker part and an object part. The object part matches
 * entries whose source object type and name or id fit any active search field, and restricts them
 * to the operator log numbers that apply. GetObjectPredicate sets four instance flags as a side
 * effect, and LoadLogs reads those flags to widen the allowed log numbers, so the object
 * predicates must be built before the flags are checked. Three option sets (control actions,
 * settings and login/logout) are ORed in and bypass the object filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	/// <summary>
	/// Loads operator logs using the SearchParams held by the base LogEntryLoader; the flag fields
	/// make an instance hold state between the predicate-building steps of a single LoadLogs call.
	/// </summary>
	public class LogEntryLoaderOperator : LogEntryLoader
	{
		/// <summary>
		/// Set by GetObjectPredicate when the matching search field is active; read by LoadLogs to
		/// allow extra relation-type log numbers.
		/// </summary>
		private bool m_SearchForControlPoints;
		private bool m_SearchForPersons;
		private bool m_SearchForGroups;
		private bool m_SearchForLocality;

		public LogEntryLoaderOperator(IDatabaseFactory databaseProvider) : base(databaseProvider)
		{
		}
		
		/// <summary>
		/// Returns at most maxRecordsToGet entries. The predicate starts as True so each And
		/// narrows it, while the object part starts as False so each Or widens it.
		/// </summary>
		public override List<dbLogEntry> LoadLogs(int maxRecordsToGet, int? commandTimeout = null)
		{
			Expression<Func<LogEntries, bool>> predicate = PredicateBuilder.True<LogEntries>();
			// The flags are instance fields and persist between calls, so they are cleared before
			// the GetObjectPredicate calls below set them again.
			m_SearchForPersons = m_SearchForControlPoints = m_SearchForGroups = m_SearchForLocality = false;

			predicate = predicate.And(GetDatetimePredicate());
			predicate = predicate.And(GetOperatorInvokerPredicate());

			// An inactive field contributes False, so with no active object field this part
			// matches nothing until one of the option sets below is ORed in.
			Expression<Func<LogEntries, bool>> predicateOjectsStuff = PredicateBuilder.False<LogEntries>();
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.Person, UniLockObjectType.Person));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.ControlPoint, UniLockObjectType.ControlPoint));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.Group, UniLockObjectType.Group));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.Terminal, UniLockObjectType.Terminal));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.UnilockServer, UniLockObjectType.UnilockServer));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.LockCode, UniLockObjectType.LockCode));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.Preference, UniLockObjectType.Preference));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.Locality, UniLockObjectType.Locality));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.OperationAuthorisationSetting, UniLockObjectType.OperationAuthorizationSettings));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.Operator, UniLockObjectType.Operator));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.Camera, UniLockObjectType.Camera));
			predicateOjectsStuff = predicateOjectsStuff.Or(GetObjectPredicate(LogSearchFieldKind.Revision, UniLockObjectType.Revision));

			
			// Create/delete/update actions are always allowed; each flag adds the relation log
			// numbers that mention that kind of object, e.g. an active Person field also admits
			// person-added-to-group entries.
			Expression<Func<LogEntries, bool>> predicateOperatorLogs = PredicateBuilder.Create<LogEntries>(p => p.LogNumber == (int)PollingLogNumber.OperatorActionObjectCreate || p.LogNumber == (int)PollingLogNumber.OperatorActionObjectDelete || p.LogNumber == (int)PollingLogNumber.OperatorActionObjectUpdate);
			if (m_SearchForControlPoints)
			{
				predicateOperatorLogs = predicateOperatorLogs.Or(
                    p => p.LogNumber == (int)PollingLogNumber.OperatorActionPersonAddedDirectlyToControlPoint || p.LogNumber == (int)PollingLogNumber.OperatorActionPersonRemovedFromDirectControlPointAccess || p.LogNumber == (int)PollingLogNumber.OperatorActionAddedControlPointToPersonGroup || p.LogNumber == (int)PollingLogNumber.OperatorActionRemovedControlPointFromPersonGroup || p.LogNumber == (int)PollingLogNumber.OperatorActionPollingStartedOfControlPoint || p.LogNumber == (int)PollingLogNumber.OperatorActionPollingStoppedOfControlPoint);
			}

			if (m_SearchForGroups)
			{
				predicateOperatorLogs = predicateOperatorLogs.Or(
                     p => p.LogNumber == (int)PollingLogNumber.OperatorActionPersonAddedToGroup || p.LogNumber == (int)PollingLogNumber.OperatorActionPersonRemovedFromGroup || p.LogNumber == (int)PollingLogNumber.OperatorActionAddedControlPointToPersonGroup || p.LogNumber == (int)PollingLogNumber.OperatorActionRemovedControlPointFromPersonGroup);
			}

			if (m_SearchForPersons)
			{
				predicateOperatorLogs = predicateOperatorLogs.Or(
                     p => p.LogNumber == (int)PollingLogNumber.OperatorActionPersonAddedDirectlyToControlPoint || p.LogNumber == (int)PollingLogNumber.OperatorActionPersonRemovedFromDirectControlPointAccess || p.LogNumber == (int)PollingLogNumber.OperatorActionPersonAddedToGroup || p.LogNumber == (int)PollingLogNumber.OperatorActionPersonRemovedFromGroup);
			}

			if (m_SearchForLocality)
			{
				predicateOperatorLogs = predicateOperatorLogs.Or(
                     p => p.LogNumber == (int)PollingLogNumber.OperatorActionPollingStartedOfLocality || p.LogNumber == (int)PollingLogNumber.OperatorActionPollingStoppedOfLocality);
			}

			// Requires an object match and an allowed log number together, so a matched person
			// entry with an unrelated log number is dropped.
			predicateOjectsStuff = predicateOjectsStuff.And(predicateOperatorLogs);
			// These option sets are ORed after the And above, so their log numbers are returned
			// regardless of any object field; the date and invoker filters still apply through the
			// outer And.
			if ((LogUtils.GetLogParameter(SearchParams, LogSearchFieldKind.OpAuthorisationSearchOptions)).Active)
			{
				predicateOjectsStuff = predicateOjectsStuff.Or(GetPredicateForOperatorControl());
			}

			if ((LogUtils.GetLogParameter(SearchParams, LogSearchFieldKind.PreferenceSearchOptions)).Active)
			{
				predicateOjectsStuff = predicateOjectsStuff.Or(GetPredicateForSettings());
			}

			if ((LogUtils.GetLogParameter(SearchParams, LogSearchFieldKind.OperatorLogInOutSearchOptions)).Active)
			{
				predicateOjectsStuff = predicateOjectsStuff.Or(GetPredicateForOperatorLogInOut());
			}

			predicate = predicate.And(predicateOjectsStuff);

			// The filter is passed along with the record limit and optional command timeout to the
			// base loader, which runs the query.
			return LoadlogsFromPredicate(predicate, maxRecordsToGet, commandTimeout);
		}

		#region Datetime predicate

		/// <summary>
		/// Returns True (no filtering) when neither bound is active; a bound is applied only if the
		/// computed date differs from DateTime.MinValue, so an inactive or null bound leaves that
		/// side open.
		/// </summary>
		private Expression<Func<LogEntries, bool>> GetDatetimePredicate()
		{
			var predicate = PredicateBuilder.True<LogEntries>();
			// The parameter ids that hold the from and to bounds are looked up for the
			// operator-log search kind, not fixed here.
			GetDateParamTypes(LogSearchKind.OperatorLogs, out var fROM, out var tO);
			var fromDateParm = LogUtils.GetLogParameter(SearchParams, fROM);
			var toDateParm = LogUtils.GetLogParameter(SearchParams, tO);
			if (fromDateParm.Active == false && toDateParm.Active == false)
			{
				return predicate;
			}

			var fromDate = DateTime.MinValue;
			var toDate = DateTime.MinValue;

			if (fromDateParm.Active)
			{
				if (fromDateParm.Datetime1 != null)
				{
					fromDate = fromDateParm.Datetime1.Value;
				}

				// Long1 equal to 0 makes the bound cover whole days: the from date moves to the
				// start of its day and the to date, below, to the end of its day; any other Long1
				// keeps the exact time.
				if (fromDateParm.Long1 == 0)
				{
					fromDate = fromDate.SetTimeToStartOfDay();
				}
			}

			if (toDateParm.Active)
			{
				if (toDateParm.Datetime1 != null)
				{
					toDate = toDateParm.Datetime1.Value;
				}

				if (toDateParm.Long1 == 0)
				{
					toDate = toDate.SetTimeToEndOfDay();
				}
			}

			if (fromDate != DateTime.MinValue)
			{
				// The bounds are inclusive and compare against PCDateTime.
				predicate = predicate.And<LogEntries>(pred => pred.PCDateTime >= fromDate);
			}

			if (toDate != DateTime.MinValue)
			{
				predicate = predicate.And<LogEntries>(pred => pred.PCDateTime <= toDate);
			}

			return predicate;
		}

		#endregion

		#region Bruger predicate

		/// <summary>
		/// With no active, non-default OperatorInvoker parameter this stays True and filters
		/// nothing. SingleOrDefault throws if SearchParams holds more than one parameter with this
		/// id.
		/// </summary>
		private Expression<Func<LogEntries, bool>> GetOperatorInvokerPredicate()
		{
			var predicate = PredicateBuilder.True<LogEntries>();
			var parmOperator = SearchParams.SingleOrDefault(i => i.LogParameterID == LogSearchFieldKind.OperatorInvoker);

			if (parmOperator != null && parmOperator.Active && !LogUtils.IsDefaultOIDBase(parmOperator, UniLockObjectType.Operator))
			{
				// Matches the operator by the exact full-name text element equal to String1.
				predicate = predicate.And<LogEntries>(pred => pred.UniqueLogTextElements.Any(te => te.ItemType == (int)ElementStringValues.SdNameTextFullName && te.CIValue == parmOperator.String1));

				if (parmOperator.Long1.HasValue)
				{
					// Or is applied to the whole predicate, so an entry passes if either the full
					// name matches or its OpSrcOID element equals Long1.
					predicate = predicate.Or<LogEntries>(pred =>
						pred.LogEntryOidElements.Any(oe => oe.ItemType == (int)ElementOidValues.OpSrcOID && oe.Value == parmOperator.Long1.Value));
				}
			}

			return predicate;
		}

		#endregion

		#region Object predicates

		/// <summary>
		/// Yields False when the field is inactive, so it adds nothing to the OR chain in LoadLogs.
		/// When active, the entry's OpSrcTyTyp number element must equal objectType and the name or
		/// id must match.
		/// </summary>
		private Expression<Func<LogEntries, bool>> GetObjectPredicate(LogSearchFieldKind fieldKind, UniLockObjectType objectType)
		{
			var predicate = PredicateBuilder.False<LogEntries>();

			if (LogUtils.GetLogParameter(SearchParams, fieldKind, out var parm) && parm.Active)
			{
				predicate = predicate.Or<LogEntries>(pred =>
					pred.LogEntryNumberElements.Any(ne => ne.ItemType == (int)ElementNumberValues.OpSrcTyTyp && ne.Value == (int)objectType));

				predicate = predicate.And(GetNamePredicate(objectType, parm, ElementStringValues.SdNameTextName, ElementOidValues.ObjID));

				// Persons, groups and control points can also appear as secondary objects; each
				// adds an alternative that requires the secondary OID element to be present and
				// its own name or id to match.
				if (fieldKind == LogSearchFieldKind.Person)
				{
					m_SearchForPersons = true;
					Expression<Func<LogEntries, bool>> predSg1 = PredicateBuilder.Create<LogEntries>(pred => pred.LogEntryOidElements.Any(oe => oe.ItemType == (int)ElementOidValues.SgSrcOID));
					predSg1 = predSg1.And(GetNamePredicate(objectType, parm, ElementStringValues.SgSrcSgNnTextFullName, ElementOidValues.SgSrcOID));
					predicate = predicate.Or(predSg1);
				}

				if (fieldKind == LogSearchFieldKind.Group)
				{
					m_SearchForGroups = true;
					Expression<Func<LogEntries, bool>> predSg1 = PredicateBuilder.Create<LogEntries>(pred => pred.LogEntryOidElements.Any(oe => oe.ItemType == (int)ElementOidValues.SgSrcGrpOID));
					predSg1 = predSg1.And(GetNamePredicate(objectType, parm, ElementStringValues.SgSrcGrpNnTextName, ElementOidValues.SgSrcGrpOID));
					predicate = predicate.Or(predSg1);
				}

				if (fieldKind == LogSearchFieldKind.ControlPoint)
				{
					m_SearchForControlPoints = true;
					Expression<Func<LogEntries, bool>> predCpNum1 = PredicateBuilder.Create<LogEntries>(pred => pred.LogEntryOidElements.Any(oe => oe.ItemType == (int)ElementOidValues.CpnOID));
					predCpNum1 = predCpNum1.And(GetNamePredicate(objectType, parm, ElementStringValues.SdNameTextRdrName, ElementOidValues.CpnOID));
					predicate = predicate.Or(predCpNum1);
				}

				// Locality adds no alternative match here; it only enables the polling start/stop
				// log numbers in LoadLogs.
				if (fieldKind == LogSearchFieldKind.Locality)
				{
					m_SearchForLocality = true;
				}
			}

			return predicate;
		}

		/// <summary>
		/// Returns True when IsDefaultOIDBase holds for the parameter, so only the object type is
		/// checked. Otherwise it matches the text element of stringType by name, or the OID element
		/// of oidType by id when Long1 is set.
		/// </summary>
		private static Expression<Func<LogEntries, bool>> GetNamePredicate(UniLockObjectType objectType, LogSearchSetupParameter parm, ElementStringValues stringType, ElementOidValues oidType)
		{
			var predicate = PredicateBuilder.True<LogEntries>();
			if (!LogUtils.IsDefaultOIDBase(parm, objectType))
			{
				var objectName = parm.String1;
				// '*' wildcards become SQL '%' for PATINDEX, which returns a 1-based match
				// position or 0; for example "Sm*" becomes "Sm%", which matches values starting
				// with "Sm".
				if (objectName.Contains('*'))
				{
					objectName = objectName.Replace('*', '%');
					predicate = predicate.And<LogEntries>(pred => pred.UniqueLogTextElements.Any(te => te.ItemType == (int)stringType && System.Data.Entity.SqlServer.SqlFunctions.PatIndex(objectName, te.CIValue) > 0));
				}
				else
				{
					// Without a wildcard the name must equal CIValue exactly.
					predicate = predicate.And<LogEntries>(pred => pred.UniqueLogTextElements.Any(te => te.ItemType == (int)stringType && te.CIValue == objectName));
				}

				if (parm.Long1.HasValue)
				{
					// The id alternative is ORed over the name match, so an entry with the right
					// id passes even if its stored name differs.
					predicate = predicate.Or<LogEntries>(pred => pred.LogEntryOidElements.Any(oe => oe.ItemType == (int)oidType && oe.Value == parm.Long1.Value));
				}
			}

			return predicate;
		}
		#endregion

		#region Kontrol predicate

		/// <summary>
		/// Direct control actions on doors, outputs, alarms and areas, selected when the
		/// authorisation search option is active.
		/// </summary>
		private static Expression<Func<LogEntries, bool>> GetPredicateForOperatorControl()
		{
			return PredicateBuilder.False<LogEntries>()
				   .Or(p => p.LogNumber == (int)PollingLogNumber.OperatorActionSendingUnlockDoor)
				   .Or(p => p.LogNumber == (int)PollingLogNumber.OperatorActionActivateOutput)
				   .Or(p => p.LogNumber == (int)PollingLogNumber.OperatorActionDeactivateOutput)
				   .Or(p => p.LogNumber == (int)PollingLogNumber.OperatorActionArmAlarm)
				   .Or(p => p.LogNumber == (int)PollingLogNumber.OperatorActionArmAlarmTimed)
				   .Or(p => p.LogNumber == (int)PollingLogNumber.OperatorActionUnarmAlarm)
				   .Or(p => p.LogNumber == (int)PollingLogNumber.OperatorActionPersonAddedToArea)
				   .Or(p => p.LogNumber == (int)PollingLogNumber.OperatorActionPersonRemovedFromArea);
		}

		/// <summary>
		/// Database, polling, service, license and import actions. The output, alarm and area
		/// numbers are also in the control set, so either option returns those entries.
		/// </summary>
		private static Expression<Func<LogEntries, bool>> GetPredicateForSettings()
		{
			Expression<Func<LogEntries, bool>> predOperator = PredicateBuilder.False<LogEntries>();

			var operatorLogs = new List<int>()
			{
				(int)PollingLogNumber.OperatorActionDatabaseAttach,
				(int)PollingLogNumber.OperatorActionDatabaseDetach,
				(int)PollingLogNumber.OperatorActionDatabaseBackup,
				(int)PollingLogNumber.OperatorActionDatabaseMaintain,
				(int)PollingLogNumber.OperatorActionDatabaseEmpty,
				(int)PollingLogNumber.OperatorActionImportNoLicense,
				(int)PollingLogNumber.OperatorActionPollingStartedGeneral,
				(int)PollingLogNumber.OperatorActionPollingStoppedGeneral,
				(int)PollingLogNumber.OperatorActionPollerServiceStart,
				(int)PollingLogNumber.OperatorActionPollerServiceStop,
				(int)PollingLogNumber.OperatorActionPollerServiceUnload,
				(int)PollingLogNumber.OperatorActionFolderSharing,
				(int)PollingLogNumber.OperatorActionLicenseUpdateFromWeb,
				(int)PollingLogNumber.OperatorActionLicenseUpdateFromDisk,
				(int)PollingLogNumber.OperatorActionLicenseUpdate,
				(int)PollingLogNumber.OperatorActionLogDBCleanup,
				(int)PollingLogNumber.OperatorActionRecalculateChecksums,
				(int)PollingLogNumber.OperatorActionImportStarted,
				(int)PollingLogNumber.AutomaticBackupStarted,
				(int)PollingLogNumber.OperatorActionActivateOutput,
				(int)PollingLogNumber.OperatorActionDeactivateOutput,
				(int)PollingLogNumber.OperatorActionArmAlarm,
				(int)PollingLogNumber.OperatorActionArmAlarmTimed,
				(int)PollingLogNumber.OperatorActionUnarmAlarm,
				(int)PollingLogNumber.OperatorActionPersonAddedToArea,
				(int)PollingLogNumber.OperatorActionPersonRemovedFromArea
			};
			// The captured list is used with Contains, which Entity Framework turns into an IN
			// test on LogNumber.
			return predOperator.Or(p => operatorLogs.Contains(p.LogNumber));
		}

		/// <summary>
		/// Successful login, failed login and logout entries, selected when the login/logout option
		/// is active.
		/// </summary>
		private static Expression<Func<LogEntries, bool>> GetPredicateForOperatorLogInOut()
		{
			return PredicateBuilder.False<LogEntries>()
                .Or<LogEntries>(p => p.LogNumber == (int)PollingLogNumber.OperatorActionLogIn || p.LogNumber == (int)PollingLogNumber.OperatorActionLogInFailed || p.LogNumber == (int)PollingLogNumber.OperatorActionLogOut);
		}
		#endregion
	}
}
