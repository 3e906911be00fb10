/*
 * Exposes control points over HTTP under api/v1/setup/controlpoint, with one action each for
 * listing, reading, creating, patching and deleting. Each action checks access with an attribute
 * for the ControlPoint object type, then hands the route id and request body to a resource helper
 * inherited from the base class. The controller keeps no fields, so all data access runs through
 * the accessor passed to the base constructor.
 */
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Controlpoint
{
    [RoutePrefix("api/v1/setup/controlpoint")]
    public class ControlpointController : WebAPIControllerBase<ControlPointDto>, IWebAPISetupController<ControlPointDto>
    {
        /// <summary>
        /// Both dependencies go straight to the base class, whose helpers the actions below call.
        /// </summary>
        public ControlpointController(IDataAccesser<ControlPointDto> dataAccessor, IClientToServerMessageHandler clientToServer)
            : base(dataAccessor, clientToServer)
        {}

        /// <summary>
        /// The id arrives as a route string, and the base helper works out how to read it.
        /// </summary>
        [Route("{id}")]
        [DeleteAuthorization(WebAPIUniLockObjectType.ControlPoint)]
        public IHttpActionResult Delete(string id)
        {
            return DeleteRessource(id);
        }

        [Route("")]
        [ReadAuthorization(WebAPIUniLockObjectType.ControlPoint)]
        public IHttpActionResult Get()
        {
            return GetRessources();
        }

        [Route("{id}")]
        [ReadAuthorization(WebAPIUniLockObjectType.ControlPoint)]
        public IHttpActionResult Get(string id)
        {
            return GetRessource(id);
        }

        /// <summary>
        /// Patch overrides a base member, so this route and authorization replace whatever the base
        /// version had.
        /// </summary>
        [Route("{id}")]
        [UpdateAuthorization(WebAPIUniLockObjectType.ControlPoint)]
        public override IHttpActionResult Patch([FromBody]ControlPointDto controlPoint, string id)
        {
            // The arguments are swapped on purpose: the action takes the body first, but the
            // helper wants the id first.
            return UpdateRessource(id, controlPoint);
        }

        [Route("")]
        [CreateAuthorization(WebAPIUniLockObjectType.ControlPoint)]
        public IHttpActionResult Post(ControlPointDto controlPoint)
        {
            return CreateRessource(controlPoint);
        }
    }
}
