/*
 * Exposes the current areas read-only over two GET routes, the list and one area by id. Both need
 * read rights on areas, and both hand the work to the base controller with the injected data
 * accessor.
 */
using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation.Area
{
    /// <summary>
    /// The areas as they are now (who is in them), read only.
    /// </summary>
    [RoutePrefix("api/v1/operation/area")]
    public class OperationAreaController : WebAPIControllerBase<OperationAreaDto>
    {
        /// <summary>
        /// The data accessor goes to the base class, which GetResources and GetResource use.
        /// </summary>
        public OperationAreaController(IDataController<OperationAreaDto> dataAccessor) : base(dataAccessor)
        {
        }

        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.Area)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken))
        {
            return GetResources(cancellationToken);
        }

        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.Area)]
        public override IHttpActionResult Get(string id)
        {
            return GetResource(id);
        }
    }
}
