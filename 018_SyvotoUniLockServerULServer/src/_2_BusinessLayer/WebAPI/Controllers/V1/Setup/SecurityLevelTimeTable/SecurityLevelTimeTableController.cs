/*
 * Exposes endpoints for security level time tables under api/v1/setup/securityleveltimetable. Each
 * action checks the SecurityLevelTimeTable operator right for its verb, then passes the request to
 * an inherited helper backed by the injected IDataController<SecurityLevelTimeTableDto>.
 */
using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SecurityLevelTimeTable
{
    [RoutePrefix("api/v1/setup/securityleveltimetable")]
    public class SecurityLevelTimeTableController : WebAPIControllerBase<SecurityLevelTimeTableDto>, IWebAPISetupController<SecurityLevelTimeTableDto>
    {
        public SecurityLevelTimeTableController(IDataController<SecurityLevelTimeTableDto> dataAccessor) : base(dataAccessor)
        {
        }

        /// <summary>
        /// Updates arrive here as PATCH rather than PUT, yet they go through the same
        /// UpdateResource helper with the full DTO. Patch, Delete and the single Get share the {id}
        /// route and are told apart by verb.
        /// </summary>
        [HttpPatch]
        [Route("{id}")]
        [UpdateAuthorization(WebAPIOperatorRight.SecurityLevelTimeTable)]
        public override IHttpActionResult Patch([FromBody]SecurityLevelTimeTableDto resource, string id)
        {
            return UpdateResource(id, resource);
        }

        [HttpDelete]
        [Route("{id}")]
        [DeleteAuthorization(WebAPIOperatorRight.SecurityLevelTimeTable)]
        public IHttpActionResult Delete(string id)
        {
            return DeleteResource(id);
        }

        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.SecurityLevelTimeTable)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default)
        {
            return GetResources(cancellationToken);
        }

        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.SecurityLevelTimeTable)]
        public IHttpActionResult Get(string id)
        {
            return GetResource(id);
        }

        [HttpPost]
        [Route("")]
        [CreateAuthorization(WebAPIOperatorRight.SecurityLevelTimeTable)]
        public IHttpActionResult Post([FromBody]SecurityLevelTimeTableDto resource)
        {
            return CreateResource(resource);
        }
    }
}
