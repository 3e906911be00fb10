/*
 * Publishes control point setup as a Web API resource: GET, POST, PATCH and DELETE requests under
 * api/v1/setup/controlpoint are each gated by an authorization attribute for the matching
 * operation on the ControlPoint operator right. Once allowed, every action forwards straight to a
 * helper inherited from WebAPIControllerBase and returns that helper's result unchanged. The
 * IDataController given to the constructor is passed to the base class and not kept here, so all
 * persistence and error handling for these routes lives outside this controller.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.ControlPoint
{
    using System.Threading;
    using System.Web.Http;                                         

    /// <summary>
    /// The prefix joins each action's Route, giving a collection URL for Route("") and an item URL
    /// for Route("{id}"); for example, PATCH api/v1/setup/controlpoint/abc binds "abc" to id, and
    /// the HTTP verb decides which of the three item actions runs.
    /// </summary>
    [RoutePrefix("api/v1/setup/controlpoint")]
    public class ControlPointController : WebAPIControllerBase<ControlPointDto>, IWebAPISetupController<ControlPointDto>
    {
        #region Constructor(s)

        public ControlPointController(IDataController<ControlPointDto> dataAccessor) : base(dataAccessor)
        {
        }
        #endregion

        /// <summary>
        /// PATCH  *
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpPatch]
        [Route("{id}")]
        [UpdateAuthorization(WebAPIOperatorRight.ControlPoint)]
        public override IHttpActionResult Patch([FromBody] ControlPointDto resource, string id)
        {
            // The base helper takes the id first and the body second, the reverse of this method's
            // parameter order; id is still the raw route string here.
            return UpdateResource(id, resource);
        }

        /// <summary>
        /// DELETE {resource_id}
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpDelete]
        [Route("{id}")]
        [DeleteAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Delete(string id)
        {
            return DeleteResource(id);
        }

        #region HTTP-X

        /// <summary>
        /// GET
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Web API binds a CancellationToken parameter to the request's own token, and the
            // default value lets the method be called without one.
            return GetResources(cancellationToken);
        }

        /// <summary>
        /// GET {resource_id}
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Get(string id)
        {
            return GetResource(id);
        }

        /// <summary>
        /// POST
        /// </summary>
        /// <returns>IHttpActionResult</returns>
        [HttpPost]
        [Route("")]
        [CreateAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Post([FromBody] ControlPointDto resource)
        {
            // The body arrives with no id, because this action answers only the collection route.
            return CreateResource(resource);
        }
        #endregion
    }
}
