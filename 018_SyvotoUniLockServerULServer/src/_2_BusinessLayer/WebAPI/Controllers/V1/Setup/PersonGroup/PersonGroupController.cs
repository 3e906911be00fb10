/*
 * Serves person group setup through Web API routes under api/v1/setup/persongroup. Before an
 * action runs, its attribute checks the PersonGroup operator right for that operation, and the
 * action then returns the result of the inherited WebAPIControllerBase helper without any work of
 * its own. The data controller passed to the constructor goes to the base class, which is where
 * storage and result building take place for these endpoints.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.PersonGroup
{
    using System.Threading;
    using System.Web.Http;

    /// <summary>
    /// Route("") actions answer on this prefix itself; Route("{id}") actions take the next path
    /// segment as id, for example "g1" from api/v1/setup/persongroup/g1.
    /// </summary>
    [RoutePrefix("api/v1/setup/persongroup")]
    public class PersonGroupController : WebAPIControllerBase<PersonGroupDto>, IWebAPISetupController<PersonGroupDto>
    {
        #region Constructor(s)

        public PersonGroupController(IDataController<PersonGroupDto> dataAccessor) : base(dataAccessor)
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
        [UpdateAuthorization(WebAPIOperatorRight.PersonGroup)]
        public override IHttpActionResult Patch([FromBody] PersonGroupDto resource, string id)
        {
            // The parameter order flips here: the helper takes the id string first, then the DTO
            // bound from the body.
            return UpdateResource(id, resource);
        }

        /// <summary>
        /// DELETE {resource_id}
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpDelete]
        [Route("{id}")]
        [DeleteAuthorization(WebAPIOperatorRight.PersonGroup)]
        public IHttpActionResult Delete(string id)
        {
            // Only the id from the URL is sent; a DELETE body is not read.
            return DeleteResource(id);
        }

        /// <summary>
        /// GET
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.PersonGroup)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Web API supplies the request's cancellation token here, so the list request can be
            // abandoned when the client disconnects.
            return GetResources(cancellationToken);
        }

        /// <summary>
        /// GET {resource_id}
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.PersonGroup)]
        public IHttpActionResult Get(string id)
        {
            // This single-item GET is chosen over the list GET only when the URL has an id
            // segment.
            return GetResource(id);
        }

        /// <summary>
        /// POST
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpPost]
        [Route("")]
        [CreateAuthorization(WebAPIOperatorRight.PersonGroup)]
        public IHttpActionResult Post([FromBody] PersonGroupDto resource)
        {
            // The new group is bound from the request body and posted to the collection URL, which
            // has no id segment.
            return CreateResource(resource);
        }
        #endregion
        #endregion
    }
}
