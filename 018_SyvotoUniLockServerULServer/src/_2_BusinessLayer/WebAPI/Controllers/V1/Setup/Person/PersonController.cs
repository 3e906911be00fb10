using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Person
{
    /// <summary>
    /// Api controller for Person resources
    /// </summary>
    [RoutePrefix("api/v1/setup/person")]
    public class PersonController : WebAPIControllerBase<PersonDto>, IWebAPISetupController<PersonDto>
    {
        /// <summary>
        /// Constructor for dependency injected controller
        /// </summary>
        /// <param name="dataAccessor">Access layer for person resources</param>
        public PersonController(IDataController<PersonDto> dataAccessor) : base(dataAccessor)
        {
        }

        /// <summary>
        /// Updates a person resource
        /// </summary>
        /// <param name="resource">Resource containing updated values</param>
        /// <param name="id">Id of resource to patch</param>
        /// <returns>Http response result</returns>
        [HttpPatch]
        [Route("{id}")]
        [UpdateAuthorization(WebAPIOperatorRight.Person)]
        public override IHttpActionResult Patch([FromBody] PersonDto resource, string id)
        {
            // Routing, parsing of the id and the HTTP response are left to the base class; this
            // attribute only requires the Person update right.
            return UpdateResource(id, resource);
        }

        /// <summary>
        /// Deletes a person resource
        /// </summary>
        /// <param name="id">Id of resource to delete</param>
        /// <returns>Http response result</returns>
        [HttpDelete]
        [Route("{id}")]
        [DeleteAuthorization(WebAPIOperatorRight.Person)]
        public IHttpActionResult Delete(string id)
        {
            // Requires the Person delete right; the base class resolves the id string.
            return DeleteResource(id);
        }

        /// <summary>
        /// Gets a collection of person resources
        /// </summary>
        /// <param name="cancellationToken">Token to cancel the operation</param>
        /// <returns>Http response result</returns>
        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.Person)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default)
        {
            // Returns the whole collection; the token lets the base class stop when the request is
            // cancelled.
            return GetResources(cancellationToken);
        }

        /// <summary>
        /// Gets a person from a specified resource id
        /// </summary>
        /// <param name="id">Id of resource to Get</param>
        /// <returns>Http response result</returns>
        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.Person)]
        public IHttpActionResult Get(string id)
        {
            // A separate route from the collection Get, told apart by the {id} segment; it needs
            // the same read right.
            return GetResource(id);
        }

        /// <summary>
        /// Creates a new person resource
        /// </summary>
        /// <param name="resource">Resource to create</param>
        /// <returns>Http response result</returns>
        [HttpPost]
        [Route("")]
        [CreateAuthorization(WebAPIOperatorRight.Person)]
        public IHttpActionResult Post([FromBody] PersonDto resource)
        {
            // Requires the Person create right; the base class reports the id the accessor gives
            // back.
            return CreateResource(resource);
        }

    }
}
