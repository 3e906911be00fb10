using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SharedException
{
    /// <summary>
    /// Api controller for SharedException resources
    /// </summary>
    [RoutePrefix("api/v1/setup/sharedexception")]
    public class SharedExceptionController : WebAPIControllerBase<SharedExceptionDto>, IWebAPISetupController<SharedExceptionDto>
    {
        /// <summary>
        /// Constructor for the dependency injected controller; all data work goes to the given
        /// accessor.
        /// </summary>
        public SharedExceptionController(IDataController<SharedExceptionDto> dataAccessor) : base(dataAccessor)
        {
        }

        /// <summary>
        /// Http patch implementation for SharedException resources.
        /// </summary>
        /// <param name="resource">Resource containing updated values</param>
        /// <param name="id">Id of resource to patch</param>
        /// <returns>Http response result</returns>
        [HttpPatch]
        [Route("{id}")]
        [UpdateAuthorization(WebAPIOperatorRight.SharedException)]
        public override IHttpActionResult Patch([FromBody] SharedExceptionDto resource, string id)
        {
            // Requires the SharedException update right; the base class parses the id and builds
            // the response.
            return UpdateResource(id, resource);
        }

        /// <summary>
        /// Http deletion of shared exception resouece
        /// </summary>
        /// <param name="id">Id of resource to delete</param>
        /// <returns>Http response result</returns>
        [HttpDelete]
        [Route("{id}")]
        [DeleteAuthorization(WebAPIOperatorRight.SharedException)]
        public IHttpActionResult Delete(string id)
        {
            // Requires the SharedException delete right; the base class resolves the id string.
            return DeleteResource(id);
        }

        /// <summary>
        /// Get a collection of SharedException resources
        /// </summary>
        /// <param name="cancellationToken">Token to cancel the operation</param>
        /// <returns>Http response result</returns>
        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.SharedException)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default)
        {
            // Returns the whole collection; the token lets the base class stop when the request is
            // cancelled.
            return GetResources(cancellationToken);
        }

        /// <summary>
        /// Get a SharedException resource
        /// </summary>
        /// <param name="id">Id of resource to Get</param>
        /// <returns>Http response result</returns>
        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.SharedException)]
        public IHttpActionResult Get(string id)
        {
            // A separate route from the collection Get, told apart by the {id} segment; it needs
            // the same read right.
            return GetResource(id);
        }

        /// <summary>
        /// Creates a new SharedException resource
        /// </summary>
        /// <param name="resource">Resource to create</param>
        /// <returns>Http response result</returns>
        [HttpPost]
        [Route("")]
        [CreateAuthorization(WebAPIOperatorRight.SharedException)]
        public IHttpActionResult Post([FromBody] SharedExceptionDto resource)
        {
            // Requires the SharedException create right; the base class reports the id the
            // accessor gives back.
            return CreateResource(resource);
        }


    }
}
