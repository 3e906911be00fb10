/*
 * Completes the explicit IControlpointManipulator implementation of ControlpointConverter. Each
 * member either forwards to m_DataService or throws the exception that
 * ClientConverter.NotAvailable returns. Forwarding members hand back the data service's
 * UniLockDBResult and out values unchanged, and only reorder arguments to match its signatures.
 * Throwing members raise the exception at the call, so the caller gets no result code and its out
 * variables receive nothing. Because these are explicit implementations, all of them are reachable
 * only through an IControlpointManipulator reference.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class ControlpointConverter
    {
        /// <summary>
        /// Throws instead of returning a failed UniLockDBResult. Code that loads every control
        /// point through this converter therefore has to catch the exception rather than test a
        /// result code.
        /// </summary>
        UniLockDBResult IControlpointManipulator.LoadAll(out Dictionary<long, dbKPunkt> controlpoints) => throw ClientConverter.NotAvailable();
        UniLockDBResult IControlpointManipulator.GetOidFromIdentifier(out long Oid, object identificationField, DaoUniqueField uniquefield) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Forwards unchanged: the relation list and the result code come straight from the data
        /// service.
        /// </summary>
        UniLockDBResult IControlpointManipulator.LoadControlPointDasGroupRelations(out List<ControlPointDASRelation> controlPointDasRelations) => m_DataService.LoadControlPointDasGroupRelations(out controlPointDasRelations);
        UniLockDBResult IControlpointManipulator.LoadGroupsUsing(out List<dbGroupControlPointAccessRight> usedByGroups, object identificationField, DaoUniqueField uniqueField) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Forwards to the data service's LoadForAlarmView_KPunkt, the same call under another
        /// name.
        /// </summary>
        UniLockDBResult IControlpointManipulator.LoadForAlarmView(out List<ControlPointAndAlarmSetup> controlpointsWithDas) => m_DataService.LoadForAlarmView_KPunkt(out controlpointsWithDas);
        UniLockDBResult IControlpointManipulator.LoadInputSettings(out List<dbInputOpsaetning> inputSettings, long controlpointOid) => throw ClientConverter.NotAvailable();
        UniLockDBResult IControlpointManipulator.LoadOutputSettings(out List<dbOutputOpsaetning> outputSettings, long controlpointOid) => throw ClientConverter.NotAvailable();
        UniLockDBResult IControlpointManipulator.GetPersonAndKeyAccessForControlPoint(long controlPointOid, bool limitPersons, out int numberOfPersons, out List<PersonAccess> personAccess, out int numberOfValidKeys, out int numberOfInvalidKeys) => throw ClientConverter.NotAvailable();
        UniLockDBResult IControlpointManipulator.GetPersonsAccessInfo(long controlpointOid, bool limitOnPersons, out int personsAccessInfoCount, out List<dbPersonsAccessInfo> personsAccessInfo) => throw ClientConverter.NotAvailable();
        UniLockDBResult IControlpointManipulator.ChangeKeycode(long controlpointOid) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// The data service takes the control point oid first and the out list second, the reverse
        /// of this interface, so the forward swaps them.
        /// </summary>
        UniLockDBResult IControlpointManipulator.GetPersonsWithDirectAccess(out List<dbPersonsAccessInfo> personsWithDirectAccess, long controlpointOid) => m_DataService.GetPersonsWithDirectAccess(controlpointOid, out personsWithDirectAccess);
        /// <summary>
        /// Moves controlpointOid and dasType in front of the three outputs. The outputs keep their
        /// relative order, so checksumRecalculated receives the data service's first checksum and
        /// checksumUsedByPoller receives its second.
        /// </summary>
        UniLockDBResult IControlpointManipulator.GetItemsWithTimetablesRelatedToControlpoint(out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects, out ushort checksumRecalculated, out ushort checksumUsedByPoller, long controlpointOid, DASType dasType) => m_DataService.GetItemsWithTimetablesRelatedToControlpoint(controlpointOid, dasType, out timetableRelatedObjects, out checksumRecalculated, out checksumUsedByPoller);
        UniLockDBResult IControlpointManipulator.GetListOfUsedTimetablesForKPunkt(long controlpointOid, out HashSet<long> timetableOids) => throw ClientConverter.NotAvailable();
        UniLockDBResult IControlpointManipulator.LoadScreenAlarms(out ScreenAlarmContainer screenAlarms, long controlpointOid) => throw ClientConverter.NotAvailable();
        UniLockDBResult IControlpointManipulator.GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary) => m_DataService.GetControlPointIdNumberDictionary(out controlPointIdDictionary);
        /// <summary>
        /// The argument order already matches the data service, so idNumber and the result pass
        /// straight through.
        /// </summary>
        UniLockDBResult IControlpointManipulator.GetControlPointIdNumberFromOid(out int idNumber, long oid) => m_DataService.GetControlPointIdNumberFromOid(out idNumber, oid);
        UniLockDBResult IControlpointManipulator.GetAreasUsingControlPoint(long controlPointOid, out dbOIDDictionary areasUsingControlPoint) => m_DataService.GetAreasUsingControlPoint(controlPointOid, out areasUsingControlPoint);
    }
}
