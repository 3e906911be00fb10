/*
 * Front end of area monitoring. Clients read area summaries and the people in areas, and move
 * people or empty areas on behalf of a session. Changes to areas, persons, control points and DAS
 * groups are pushed in through the update calls. Start and Stop bracket its life, and reads report
 * a UniLockDBResult with their data in out parameters.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring
{
    public interface IAreaMonitoringLogic
    {
        UniLockDBResult GetAreaOverviews(out List<LDAreaSummary> areas);
        UniLockDBResult GetAreaOverview(long oid, out LDAreaSummary areaOverview);
        /// <summary>
        /// The area filter is a nullable oid, so a caller may pass no filter.
        /// </summary>
        UniLockDBResult GetPeopleInArea(out List<LDAreaMonitoringPerson> personList, long? areaFilterOID);

        UniLockDBResult MovePeople(List<long> personList, List<long> addToAreaList, List<long> removeFromAreaList,
            dbSessionInfo sessionInfo);
        UniLockDBResult EmptyAreas(List<long> areasToEmpty, dbSessionInfo sessionInfo);
        
        void Start();

        void Stop();

        void UpdateAreaConfiguration(dbArea area, List<dbAreaBoundary> areaBoundaries);
        
        void UpdatePerson(dbPerson person);
        
        void UpdateControlPoint(dbAlarmSetup alarmSetup);

        void UpdateDasGroup(long dasGroupOID, dbAlarmSetup alarmSetup);

        void CheckExpiredAreaRelations();

        void SaveAreaState();

        void HandelLicenseUpdate();

        /// <summary>
        /// Returns two ObjectIdentifiers as a value tuple, the same shape that IStaticAreaResolver
        /// returns.
        /// </summary>
        ValueTuple<ObjectIdentifiers, ObjectIdentifiers> GetStaticAreas();
    }
}
