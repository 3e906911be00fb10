using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Results;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Alarm
{
    /// <summary>
    /// Requests are only accepted if they are authorized.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/logging/alarm")]
    public class AlarmController : ApiController, IAlarmController
    {
        #region Constructor
        /// <summary>
        /// ActionContext is read in the constructor, before Web API fills in the request context,
        /// so the accessor gets whatever value the controller holds at construction time.
        /// </summary>
        public AlarmController(IAlarmDataAccessor dataAccessor)
        {
            DataAccessor = dataAccessor;
            DataAccessor.ActionContext = ActionContext; // inject action context to get owin request for session info
        }
        #endregion




        #region Properties
        public IAlarmDataAccessor DataAccessor { get; set; }
        #endregion




        #region Methods
        /// <summary>
        /// Get all alarms
        /// </summary>
        /// <returns></returns>
        /// <response code="403">UniLock: Invalid cookie or missing permissions</response>
        /// <response code="Default">UniLock: In the event of a serious error, something terrible happened</response>
        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.Log, WebAPIOperatorRight.Alarm)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default)
        {
            // LoadAlarms returns null when the activity log handler has no alarm logs. An empty
            // list is returned in that case.
            var logt = DataAccessor.LoadAlarms(Request.GetQueryNameValuePairs(), cancellationToken) ?? new List<LogDto>();
            var response = Request.CreateResponse(HttpStatusCode.OK, logt);
            // The header repeats the number of returned items. It is a count of this list, not of
            // a server-side total.
            response.Headers.Add("TotalRecordCount", logt.Count.ToString());
            return ResponseMessage(response);
        }


        /// <summary>
        /// Reset alarms
        /// </summary>
        /// <param name="ids">Alarm ids</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <response code="403">UniLock: Invalid cookie or missing permissions</response>
        /// <response code="Default">UniLock: In the event of a serious error, something terrible happened</response>
        [HttpPost]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.Log, WebAPIOperatorRight.Alarm)]
        [UpdateAuthorization(WebAPIOperatorRight.Alarm)]
        public IHttpActionResult Post([FromBody] IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            // The call is synchronous and the cancellation token is not used. 202 Accepted is
            // returned once ResetAlarmLogs comes back.
            DataAccessor.ClearAlarms(ids);
            return ResponseMessage(Request.CreateResponse(HttpStatusCode.Accepted));
        }
        #endregion
    }
}
