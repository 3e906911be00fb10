using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    /// <summary>
    /// The control points as the poller sees them now, read only, and the commands an operator
    /// sends them (dasarm, dasdisarm, dasarmingtimeoverride with ?time=, unlockthenlock).
    /// </summary>
    [RoutePrefix("api/v1/operation/controlpoint")]
    public class OperationControlPointController : WebAPIControllerBase<OperationControlPointDto>
    {
        private readonly IDataCommands<OperationControlPointDto> m_DataCommands;

        public OperationControlPointController(IDataCommands<OperationControlPointDto> dataAccessor) : base(dataAccessor)
        {
            m_DataCommands = dataAccessor;
        }

        [HttpGet]
        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken))
        {
            return GetResources(cancellationToken);
        }

        [HttpGet]
        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.ControlPoint)]
        public override IHttpActionResult Get(string id)
        {
            return GetResource(id);
        }

        /// <summary>
        /// An id that is no Guid or a command the accessor does not know is answered 400; the
        /// command is handed to the poller, so OK says it was sent, not that the unit carried it out.
        /// </summary>
        [HttpPut]
        [Route("{id}/{msgtype}")]
        [UpdateAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Put(string id, string msgtype)
        {
            if (!Guid.TryParse(id, out Guid guid))
                return BadRequest(InvalidGuidMessage(id));

            WebAPIClientToServerMessageType command;
            try
            {
                command = m_DataCommands.ParseMsgType(msgtype);
            }
            catch (ArgumentException e)
            {
                return Error(new DataAccessorResult((IRootDto)null, new ErrorItem(ErrorCodes.InvalidArgument, e.Message)));
            }

            m_DataCommands.ActionContext = ActionContext;
            var query = Request.GetQueryNameValuePairs().ToList();
            IDataAccessorResult result = m_DataCommands.ExecuteCommand(query, guid, command);
            if (result.Errors.Count > 0)
                return Error(result);
            return Ok($"Executed '{command}' on ressource with id '{id}'");
        }
    }
}
