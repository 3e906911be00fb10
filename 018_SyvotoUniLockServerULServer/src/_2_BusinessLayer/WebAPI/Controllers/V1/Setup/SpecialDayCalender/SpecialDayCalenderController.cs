/*
 * Serves the special day calendar list as a GET at api/v1/setup/specialdaycalender, with loading
 * left to the base controller and the injected data controller.
 */
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DataAccessors;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SpecialDayCalender
{
    [RoutePrefix("api/v1/setup/specialdaycalender")]
    public class SpecialDayCalenderController : WebAPIControllerBase<SpecialDayCalenderDto>, IWebAPISetupController<SpecialDayCalenderDto>
    {
        #region Constructors

        public SpecialDayCalenderController(IDataController<SpecialDayCalenderDto> dataAccessor) : base(dataAccessor)
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Access depends on the read right for special day calendars, not on an operator group
        /// type; the request and its cancellation token go straight to GetResources.
        /// </summary>
        [ReadAuthorization(WebAPIOperatorRight.SpecialDayCalender)]
        [HttpGet]
        [Route("")]
        public IHttpActionResult Get(System.Threading.CancellationToken cancellationToken = default)
        {
            return GetResources(cancellationToken);
        }

        #endregion
    }
}
