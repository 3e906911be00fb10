/*
 * Serves read-only operational views of areas from live area-monitoring data. GetById finds an
 * area among the current overviews by Guid, then loads the people in it and maps both into one
 * DTO. GetAll maps every overview to a summary DTO and filters them with the query. When full
 * objects are requested, it runs GetById for each filtered area, up to MaxFullObject. A timeout
 * from the monitoring logic becomes 503 Service Unavailable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorAreaDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation.Area
{
    public class OperationAreaDataAccessor : DataControllerBase<OperationAreaDto>, IOperationAreaDataAccessor
    {
        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
        private readonly IOperationAreaDtoMapper m_OperationAreaDtoMapper;

        public OperationAreaDataAccessor(
            IULObjectManipulator ulObjectManipulator
            , IDataAccessUtilityClass utility
            , IOperationAreaDtoMapper mapper
            , IAreaMonitoringLogic areaMonitoringLogic
            , IDomObjectManipulator domObjectManipulator
        )
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.Area, domObjectManipulator)
        {
            m_AreaMonitoringLogic = areaMonitoringLogic;
            m_OperationAreaDtoMapper = mapper;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            IDataAccessorResult finalResult = new DataAccessorResult();
            List<LDAreaSummary> areaSummaries;
            // The whole overview list is fetched and searched in memory; only Timeout is treated
            // as failure here, and any other result goes on to the search.
            if (m_AreaMonitoringLogic.GetAreaOverviews(out areaSummaries).Result == UniLockDBResultEnums.Timeout)
            {
                finalResult.StatusCode = HttpStatusCode.ServiceUnavailable;
                return finalResult;
            }
            // If several overviews share the Guid, the first one wins.
            var area = areaSummaries.FirstOrDefault(x => x.Guid == id);
            // An unknown id yields a NotFound error item carrying the id; StatusCode is not set on
            // this path.
            if (area == null)
            {
                finalResult.ErrorItem = new ErrorItem(ErrorCodes.NotFound, id);
                return finalResult;
            }

            List<LDAreaMonitoringPerson> people;
            IAreaMonitoringLogic logic = m_AreaMonitoringLogic;
            // An OID of 0 is passed as null: area OID 0 calls GetPeopleInArea(out people, null),
            // while OID 7 passes 7.
            long? oid = area.OID == 0 ? null : area.OID;
            if (logic.GetPeopleInArea(out people, oid).Result == UniLockDBResultEnums.Timeout)
            {
                finalResult.StatusCode = HttpStatusCode.ServiceUnavailable;
                return finalResult;
            }
            finalResult.RootDto = m_OperationAreaDtoMapper.MapToOperationAreaDto(area, people);
            return finalResult;
        }

        public override IDataAccessorResult GetAll(IEnumerable<KeyValuePair<string, string>> query, out int totalRecordCount, out bool fullObjects, CancellationToken cancellationToken = default)
        {
            DataAccessorResult finalResult = new DataAccessorResult();
            // Materialised once because the query is read by both IsFullObject and ApplyFilter.
            var inputQuery = query.ToList();

            List<LDAreaSummary> areaSummaries;
            UniLockDBResult result = m_AreaMonitoringLogic.GetAreaOverviews(out areaSummaries);
            // The total is the unfiltered count of all areas, taken before the timeout check and
            // before filtering; 40 areas with a filter matching 3 still report 40.
            totalRecordCount = areaSummaries.Count();
            fullObjects = Utility.IsFullObject(inputQuery);
            if (result.Result == UniLockDBResultEnums.Timeout)
            {
                finalResult.StatusCode = HttpStatusCode.ServiceUnavailable;
                return finalResult;
            }

            var areas = areaSummaries.Select(m_OperationAreaDtoMapper.MapToOperationAreaSummaryDto).ToList();
            if (fullObjects)
            {
                // Each iteration calls GetById, which fetches the overviews again plus that area's
                // people, so the cost grows with the number of areas taken, capped at
                // MaxFullObject.
                foreach (var area in Utility.ApplyFilter(areas, inputQuery).Take(MaxFullObject))
                {
                    // Cancellation is checked before each lookup; it throws and discards the
                    // results gathered so far.
                    cancellationToken.ThrowIfCancellationRequested();
                    IDataAccessorResult r = GetById(area.Guid);
                    finalResult.RootDtos.Add(r.RootDto);
                    // Each lookup's DTO is added whatever its outcome; any non-OK status replaces
                    // the overall one, so the last failing area decides it while the loop carries
                    // on.
                    if (r.StatusCode != HttpStatusCode.OK) finalResult.StatusCode = r.StatusCode;
                }
            }
            else finalResult.RootDtos.AddRange(Utility.ApplyFilter(areas, inputQuery).ToList());

            return finalResult;
        }
    }
}
