/*
 * Builds the live view of one gateway connector from the poller's objects. The Guid is turned into
 * an object id, the connection and its live data are looked up under that id, the handlers of the
 * thread polling the connection are collected, and the mapper joins them into one dto. Deleting is
 * refused, and listing is left to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationGatewayConnectorDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    /// <summary>
    /// The gateway connectors (locality connections) as the poller holds them: their polling
    /// status and live data, and the communication handlers of the thread that polls over them.
    /// </summary>
    public class OperationGatewayConnectorDataAccessor : DataControllerBase<OperationGatewayConnectorDto>
    {
        /// <summary>
        /// The poller's object store supplies the connection and its live data; the finder supplies
        /// the thread that polls the connection.
        /// </summary>
        private readonly IPollerObjects m_PollerObjects;
        private readonly IPollerObjectsFinder m_PollerObjectsFinder;
        private readonly IOperationGatewayConnectorDtoMapper m_Mapper;

        public OperationGatewayConnectorDataAccessor(IULObjectManipulator ulObjectManipulator, IPollerObjects pollerObjects,
            IPollerObjectsFinder pollerObjectsFinder, IDataAccessUtilityClass utility, IOperationGatewayConnectorDtoMapper mapper,
            IDomObjectManipulator domObjectManipulator)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.GatewayConnector, domObjectManipulator)
        {
            m_PollerObjects = pollerObjects;
            m_PollerObjectsFinder = pollerObjectsFinder;
            m_Mapper = mapper;
        }

        /// <summary>
        /// A connector the poller does not hold gives no dto.
        /// </summary>
        public override IDataAccessorResult GetById(Guid id)
        {
            var result = new DataAccessorResult();
            // The same oid keys both poller lookups and the search for the thread.
            long oid = Utility.FromGuidToOid(id, WebAPIUniLockObjectType.GatewayConnector, false);

            // Both the connection and its live data must be found. If either is missing, the
            // result goes back with no dto and no errors, which GetResource turns into a not-found
            // error.
            if (!m_PollerObjects.FindPLLocalityConnection(oid, out PLLocalityConnection connection)
                || !m_PollerObjects.FindLocalityConnectionLiveData(oid, out ILocalityConnectionLiveData connectionLiveData))
                return result;

            // The thread can be missing even when the connection is held; the dto is then built
            // with an empty handler list instead of failing. ToList copies the handlers, so the
            // mapper works on a fixed list.
            PollerThreadBase thread = m_PollerObjectsFinder.GetLocalityConnectionThread(oid);
            List<ILocalityCommunicationHandler> handlers = thread?.ComHandlers.ToList() ?? new List<ILocalityCommunicationHandler>();

            // The dto takes the caller's Guid as it was given, not one rebuilt from the oid.
            result.RootDto = m_Mapper.MapToDto(id, connection.PollingStatus, connectionLiveData, handlers);
            return result;
        }

        /// <summary>
        /// Gateway connectors are not removed through the operation interface.
        /// </summary>
        public override IDataAccessorResult Delete(Guid id) => NotImplemented(nameof(Delete));
    }
}
