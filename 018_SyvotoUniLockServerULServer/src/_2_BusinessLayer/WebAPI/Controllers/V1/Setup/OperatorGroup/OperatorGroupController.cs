/*
 * Exposes the operator group list as a GET at api/v1/setup/operatorgroup, handing the request
 * through the base controller to the injected data controller.
 */
using System.Web.Http;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DataAccessors;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.OperatorGroup
{
    [RoutePrefix("api/v1/setup/operatorgroup")]
    public class OperatorGroupController : WebAPIControllerBase<OperatorGroupDto>, IWebAPISetupController<OperatorGroupDto>
    {
        #region Constructors

        public OperatorGroupController(IDataController<OperatorGroupDto> dataAccessor) : base(dataAccessor)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only callers whose operator group is of the Administrator type pass this filter; the
        /// cancellation token is passed on to GetResources.
        /// </summary>
        [OperatorGroupTypeAuthorizationFilter(OperatorGroupType.Administrator)]
        [HttpGet]
        [Route("")]
        public IHttpActionResult Get(System.Threading.CancellationToken cancellationToken = default)
        {
            return GetResources(cancellationToken);
        }

        #endregion
    }
}
