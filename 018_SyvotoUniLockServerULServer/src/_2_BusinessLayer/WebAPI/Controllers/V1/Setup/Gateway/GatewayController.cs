/*
 * Exposes create, read, update and delete endpoints for gateway setup records under
 * api/v1/setup/gateway. Each action is guarded by the attribute for the Gateway operator right
 * that matches its verb, then hands off to an inherited helper working through the injected
 * IDataController<GatewayDto>.
 */
using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Gateway
{
    [RoutePrefix("api/v1/setup/gateway")]
    public class GatewayController : WebAPIControllerBase<GatewayDto>, IWebAPISetupController<GatewayDto>
    {
        /// <summary>
        /// The data controller goes straight to the base class, which the helper calls below rely
        /// on.
        /// </summary>
        public GatewayController(IDataController<GatewayDto> dataAccessor) : base(dataAccessor)
        {
        }

        /// <summary>
        /// Updates use PUT and override a base method. Put, Delete and the single Get share the
        /// {id} route and are told apart only by HTTP verb.
        /// </summary>
        [HttpPut]
        [Route("{id}")]
        [UpdateAuthorization(WebAPIOperatorRight.Gateway)]
        public override IHttpActionResult Put([FromBody]GatewayDto resource, string id)
        {
            return UpdateResource(id, resource);
        }

        [HttpDelete]
        [Route("{id}")]
        [DeleteAuthorization(WebAPIOperatorRight.Gateway)]
        public IHttpActionResult Delete(string id)
        {
            return DeleteResource(id);
        }

        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.Gateway)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default)
        {
            return GetResources(cancellationToken);
        }

        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.Gateway)]
        public IHttpActionResult Get(string id)
        {
            return GetResource(id);
        }
        
        [HttpPost]
        [Route("")]
        [CreateAuthorization(WebAPIOperatorRight.Gateway)]
        public IHttpActionResult Post([FromBody]GatewayDto resource)
        {
            return CreateResource(resource);
        }

    }
}
