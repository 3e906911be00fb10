/*
 * Builds the live view of one gateway. It looks up the locality and its live data by the gateway's
 * oid, then the connection and that connection's live data by the locality's ConnectionOID, and
 * then the handlers of the thread polling the connection. The mapper combines all of these,
 * including both polling statuses, into one dto. Deleting is refused, and listing is left to the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationGatewayDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    /// <summary>
    /// The gateways (localities) as the poller holds them: their polling status and live data,
    /// those of the connection that polls them and the control units of that connection's thread.
    /// </summary>
    public class OperationGatewayDataAccessor : DataControllerBase<OperationGatewayDto>
    {
        /// <summary>
        /// The object store serves all four lookups; the finder is used only to find the
        /// connection's thread.
        /// </summary>
        private readonly IPollerObjects m_PollerObjects;
        private readonly IPollerObjectsFinder m_PollerObjectsFinder;
        private readonly IOperationGatewayDtoMapper m_Mapper;

        public OperationGatewayDataAccessor(IULObjectManipulator ulObjectManipulator, IPollerObjects pollerObjects,
            IPollerObjectsFinder pollerObjectsFinder, IDataAccessUtilityClass utility, IOperationGatewayDtoMapper mapper,
            IDomObjectManipulator domObjectManipulator)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.Gateway, domObjectManipulator)
        {
            m_PollerObjects = pollerObjects;
            m_PollerObjectsFinder = pollerObjectsFinder;
            m_Mapper = mapper;
        }

        /// <summary>
        /// A gateway the poller does not hold, or whose connection it does not hold, gives no dto.
        /// </summary>
        public override IDataAccessorResult GetById(Guid id)
        {
            var result = new DataAccessorResult();
            // Only the locality and its live data are looked up under this oid; the connection
            // lookups and the search for the thread use locality.ConnectionOID.
            long oid = Utility.FromGuidToOid(id, WebAPIUniLockObjectType.Gateway, false);

            // The lookups run in order and stop at the first miss. Thanks to short-circuiting,
            // locality.ConnectionOID is read only after FindPLLocality has succeeded. A miss
            // returns a result with no dto and no errors, which the controller answers as not
            // found.
            if (!m_PollerObjects.FindPLLocality(oid, out PLLocality locality)
                || !m_PollerObjects.FindLocalityLiveData(oid, out ILocalityLiveData localityLiveData)
                || !m_PollerObjects.FindPLLocalityConnection(locality.ConnectionOID, out PLLocalityConnection connection)
                || !m_PollerObjects.FindLocalityConnectionLiveData(locality.ConnectionOID, out ILocalityConnectionLiveData connectionLiveData))
                return result;

            // The thread is looked up by the connection's oid, not the gateway's. When no thread
            // is found, the dto gets an empty handler list.
            PollerThreadBase thread = m_PollerObjectsFinder.GetLocalityConnectionThread(locality.ConnectionOID);
            List<ILocalityCommunicationHandler> handlers = thread?.ComHandlers.ToList() ?? new List<ILocalityCommunicationHandler>();

            // Both polling statuses go in, the gateway's own and its connection's, in that order.
            result.RootDto = m_Mapper.MapToDto(locality.PollingStatus, connection.PollingStatus, localityLiveData, connectionLiveData, handlers);
            return result;
        }

        /// <summary>
        /// Gateways are not removed through the operation interface.
        /// </summary>
        public override IDataAccessorResult Delete(Guid id) => NotImplemented(nameof(Delete));
    }
}
