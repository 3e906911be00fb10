/*
 * Offers two read-only GET routes under api/v1/operation/gateway, each checked against read rights
 * on gateways. Both are handed to the base class helpers, which call the injected accessor and
 * turn its result into the response.
 */
using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    /// <summary>
    /// The gateways (localities) as the poller sees them now: connection, polling and device state,
    /// read only.
    /// </summary>
    [RoutePrefix("api/v1/operation/gateway")]
    public class OperationGatewayController : WebAPIControllerBase<OperationGatewayDto>
    {
        /// <summary>
        /// The accessor is kept only by the base class, which throws ArgumentNullException when it
        /// is null.
        /// </summary>
        public OperationGatewayController(IDataController<OperationGatewayDto> dataAccessor) : base(dataAccessor)
        {
        }

        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.Gateway)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The list is returned with the X-Total-Count header, filled from the count the
            // accessor reports.
            return GetResources(cancellationToken);
        }

        /// <summary>
        /// Overridden so that it can carry its own route and authorization; an id that is no Guid
        /// gets 400.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.Gateway)]
        public override IHttpActionResult Get(string id)
        {
            return GetResource(id);
        }
    }
}
