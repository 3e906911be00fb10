/*
 * Exposes DAS group setup over Web API under api/v1/setup/dasgroup. Each action carries an
 * attribute that checks the DASGroup operator right for its kind of operation (read, create,
 * update or delete) and then returns whatever the matching WebAPIControllerBase helper produces.
 * The constructor only passes its IDataController to the base class, so this class adds routing
 * and authorization and nothing else.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.DASGroup
{
    using System.Threading;
    using System.Web.Http;

    /// <summary>
    /// With the action routes this yields two URLs: the bare prefix for the list and for POST, and
    /// prefix/{id} for GET, PATCH and DELETE of one group.
    /// </summary>
    [RoutePrefix("api/v1/setup/dasgroup")]
    public class DASGroupController : WebAPIControllerBase<DASGroupDto>, IWebAPISetupController<DASGroupDto>
    {

        #region Constructor(s)

        public DASGroupController(IDataController<DASGroupDto> dataAccessor) : base(dataAccessor)
        {
        }

        #endregion

        #region Method(s)

        #region HTTP-X

        /// <summary>
        /// PATCH  *
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpPatch]
        [Route("{id}")]
        [UpdateAuthorization(WebAPIOperatorRight.DASGroup)]
        public override IHttpActionResult Patch([FromBody] DASGroupDto resource, string id)
        {
            // The id stays the string taken from the URL; the base helper receives it ahead of the
            // body.
            return UpdateResource(id, resource);
        }

        /// <summary>
        /// DELETE {resource_id}
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpDelete]
        [Route("{id}")]
        [DeleteAuthorization(WebAPIOperatorRight.DASGroup)]
        public IHttpActionResult Delete(string id)
        {
            return DeleteResource(id);
        }

        /// <summary>
        /// GET
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.DASGroup)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The request's cancellation token is bound to this parameter by Web API; the default
            // only matters for direct calls.
            return GetResources(cancellationToken);
        }

        /// <summary>
        /// GET {resource_id}
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.DASGroup)]
        public IHttpActionResult Get(string id)
        {
            // Shares the {id} route with PATCH and DELETE and is told apart from them only by the
            // GET verb.
            return GetResource(id);
        }

        /// <summary>
        /// POST
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpPost]
        [Route("")]
        [CreateAuthorization(WebAPIOperatorRight.DASGroup)]
        public IHttpActionResult Post([FromBody] DASGroupDto resource)
        {
            // Creation uses the collection route, so no id comes from the URL.
            return CreateResource(resource);
        }
        #endregion
        #endregion
    }
}
