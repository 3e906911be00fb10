/*
 * Exposes read-only HTTP GET endpoints for stored log entries under api/v1/logging/log, one
 * returning a paged list and one returning a single entry by numeric id. Both hand the raw
 * query-string pairs and the cancellation token to the injected ILogDataAccessor, which does the
 * loading. The controller only validates the id and maps results to HTTP responses: 200, 400 or
 * 404.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Log
{
    [Authorize]
    [RoutePrefix("api/v1/logging/log")]
    public class LogController : ApiController, ILogController
    {
        public LogController(ILogDataAccessor dataAccessor)
        {
            DataAccessor = dataAccessor;
            // Hands the accessor the controller's ActionContext object as it stands at
            // construction, so the accessor shares this controller's context.
            DataAccessor.ActionContext = ActionContext;
        }

        public ILogDataAccessor DataAccessor { get; set; }

        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.Log)]
        public async Task<IHttpActionResult> Get(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Paging and any filtering come entirely from the query string, which is passed
            // through unchanged for the accessor to interpret.
            var ret = await DataAccessor.LoadLogsPaged(Request.GetQueryNameValuePairs(), cancellationToken);
            return Ok(ret);
        }

        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.Log)]
        public async Task<IHttpActionResult> Get(string id, CancellationToken cancellationToken = default(CancellationToken))
        {
            long idLong;

            //Validate provided id format
            if (!long.TryParse(id, out idLong))
            {
                return BadRequest($"Invalid ID: '{id}'");
            }

            var ret = await DataAccessor.LoadSpecificLog(idLong, Request.GetQueryNameValuePairs(), cancellationToken);

            // A null result means no entry has that id; it is reported as 404 with a NotFound
            // error item rather than an empty 200.
            if (ret == null)
            {
                return new ErrorResponse(HttpStatusCode.NotFound,
                    new ErrorResponseContent(ErrorType.ValidationError, new List<ErrorItem>
                    {
                        new ErrorItem(ErrorCodes.NotFound, $"No resource with id = '{id}' was found.")
                    }),
                    Request);
            }

            return Ok(ret);
        }
    }
}
