/*
 * Declares the data contract for control points. A control point is saved and loaded together with
 * its log setting, the log setting's timetable and condition maps, its alarm setup and its forced
 * security level settings. Further members query related groups, persons, keys, timetables, areas,
 * input and output settings, and screen alarms. Each member returns a UniLockDBResult and delivers
 * its data through out parameters. Most members take a long control point oid as their key.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IControlpointManipulator
    {
        /// <summary>
        /// Save receives the whole control point aggregate in one call. The two ushort-to-long maps
        /// and the other parts have the same types as Load's out parameters, so the values Load
        /// fills have the right types to pass to Save.
        /// </summary>
        UniLockDBResult Save(dbKPunkt controlpoint, dbLogOpsaetning logSetting,
            Dictionary<ushort, long> logSettingTimetables, Dictionary<ushort, long> logSettingConditions,
            dbAlarmSetup alarmSetup, List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings,
            dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Unlike most members here, Load puts its out parameters first and its key last.
        /// identificationField holds the key value, and uniqueField, which is Oid when omitted,
        /// selects which field that value is read as.
        /// </summary>
        UniLockDBResult Load(out dbKPunkt controlPoint, out dbLogOpsaetning logSetting,
            out Dictionary<ushort, long> logSettingTimetables, out Dictionary<ushort, long> logSettingConditions,
            out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, object identificationField,
            DaoUniqueField uniqueField = DaoUniqueField.Oid);

        UniLockDBResult LoadAll(out Dictionary<long, dbKPunkt> controlpoints);

        /// <summary>
        /// Resolves an identifier, read as uniquefield, into an oid. Unlike in Load and
        /// LoadGroupsUsing, uniquefield has no default here, so callers must always name the field.
        /// </summary>
        UniLockDBResult GetOidFromIdentifier(out long Oid, object identificationField, DaoUniqueField uniquefield);

        UniLockDBResult LoadControlPointDasGroupRelations(out List<ControlPointDASRelation> controlPointDasRelations);

        UniLockDBResult LoadGroupsUsing(out List<dbGroupControlPointAccessRight> usedByGroups, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Oid);

        UniLockDBResult LoadForAlarmView(out List<ControlPointAndAlarmSetup> controlpointsWithDas);

        UniLockDBResult LoadInputSettings(out List<dbInputOpsaetning> inputSettings, long controlpointOid);

        UniLockDBResult LoadOutputSettings(out List<dbOutputOpsaetning> outputSettings, long controlpointOid);

        /// <summary>
        /// Next to the PersonAccess list, returns a person count. Keys are only counted, split into
        /// valid and invalid, and are never listed. limitPersons is a plain input flag.
        /// </summary>
        UniLockDBResult GetPersonAndKeyAccessForControlPoint(long controlPointOid, bool limitPersons,
                                                        out int numberOfPersons, out List<PersonAccess> personAccess,
                                                        out int numberOfValidKeys, out int numberOfInvalidKeys);

        /// <summary>
        /// Returns a count in personsAccessInfoCount alongside the list. The flag is named
        /// limitOnPersons here, compared with limitPersons in GetPersonAndKeyAccessForControlPoint.
        /// </summary>
        UniLockDBResult GetPersonsAccessInfo(long controlpointOid, bool limitOnPersons, out int personsAccessInfoCount, out List<dbPersonsAccessInfo> personsAccessInfo);

        UniLockDBResult ChangeKeycode(long controlpointOid);

        UniLockDBResult GetPersonsWithDirectAccess(out List<dbPersonsAccessInfo> personsWithDirectAccess, long controlpointOid);

        /// <summary>
        /// The result dictionary is keyed by a long-string pair, and each key maps to a list of
        /// dbTimetableRelatedObjects. Two ushort checksums come back as well: one recalculated and
        /// one used by the poller. dasType is passed in with the control point oid.
        /// </summary>
        UniLockDBResult GetItemsWithTimetablesRelatedToControlpoint(out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects, out ushort checksumRecalculated, out ushort checksumUsedByPoller, long controlpointOid, DASType dasType);

        /// <summary>
        /// Returns a HashSet, so each timetable oid appears at most once.
        /// </summary>
        UniLockDBResult GetListOfUsedTimetablesForKPunkt(long controlpointOid, out HashSet<long> timetableOids);

        UniLockDBResult LoadScreenAlarms(out ScreenAlarmContainer screenAlarms, long controlpointOid);

        /// <summary>
        /// Maps long oids to int id numbers. GetControlPointIdNumberFromOid gives the same kind of
        /// number for a single oid.
        /// </summary>
        UniLockDBResult GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary);

        UniLockDBResult GetControlPointIdNumberFromOid(out int idNumber, long oid);

        UniLockDBResult GetAreasUsingControlPoint(long controlPointOid, out dbOIDDictionary areasUsingControlPoint);
    }
}
