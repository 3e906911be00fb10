/*
 * Exposes control points under api/v1/operation/controlpoint. GET for the list and GET by id go
 * through the base class helpers. PUT {id}/{msgtype} checks the Guid, reads the optional time
 * query parameter and parses the command. It then runs the command through the data accessor and
 * turns the accessor's errors into HTTP responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses;
using System.Net;
using System.Net.Http;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation.Controlpoint
{
    [RoutePrefix("api/v1/operation/controlpoint")]
    public class OperationControlpointController : WebAPIControllerBase<OperationControlPointDto>
    {

        private IDataController<OperationControlPointDto> m_dataAccessor;

        public OperationControlpointController(IDataAccesser<OperationControlPointDto> dataAccessor, IClientToServerMessageHandler clientToServer) 
             :base(dataAccessor, clientToServer)
        {
            // Put relies on the injected accessor also implementing IDataController; if it does
            // not, this cast gives null.
            m_dataAccessor = dataAccessor as IDataController<OperationControlPointDto>;
        }

        [Route("")]
        [ReadAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Get()
        {
            return GetRessources();
        }

        [Route("{id}")]
        [ReadAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Get(string id)
        {
            return GetRessource(id);
        }

        [Route("{id}/{msgtype}")]
        [UpdateAuthorization(WebAPIOperatorRight.ControlPoint)]
        public IHttpActionResult Put(string id, string msgtype)
        {
            // 400 Bad Request if misformatted type of argument(s)
            Guid guid;
            if (!Guid.TryParse(id, out guid))
                return BadRequest(InvalidGuidMessage(id));

            var query = Request.GetQueryNameValuePairs().ToList();
            // The time value is read here only to choose between ArmDAS and ArmDASTimeShifted;
            // ExecuteCommand reads and parses it again from the same query.
            var time = m_dataAccessor.Utility.GetQueryParam("time", query);

            // 400 Bad Request if misformatted msgType OR msgType not supported
            WebAPIClientToServerMessageType parsedMsgType;
            IDataAccessorResult res;
            string responseString;


            try
            {
                parsedMsgType = m_dataAccessor.ParseMsgType(msgtype, time);
            }
            catch (ArgumentException e)
            {
                // An unknown command becomes a 400 ValidationError whose single InvalidArgument
                // item carries the exception message.
                return new ErrorResponse
                {
                    Request = Request,
                    StatusCode = HttpStatusCode.BadRequest,
                    ResponseContent = new ErrorResponseContent(
                        ErrorType.ValidationError,
                        new List<ErrorItem>
                        {
                            new ErrorItem(ErrorCodes.InvalidArgument, $"{e.Message}")
                        },
                        Request.ShouldIncludeErrorDetail())
                };
            }

            res = m_dataAccessor.ExecuteCommand(
                query,
                guid, 
                parsedMsgType);

            // NotFound gets the structured error body, while any other status returns the raw
            // error list with the result's status code.
            if (res.Errors.Count > 0)
            {
                if (res.StatusCode == HttpStatusCode.NotFound)
                {

                    return new ErrorResponse(HttpStatusCode.NotFound, new ErrorResponseContent(
                        ErrorType.ValidationError, res.Errors, Request.ShouldIncludeErrorDetail()), Request);
                }

                return ResponseMessage(Request.CreateResponse(res.StatusCode, res.Errors));
            }
            responseString = $"Executed '{parsedMsgType}' on ressource with id '{id}'";
            
            // Only the time-shifted arm echoes its argument, e.g. time=30 yields "Executed
            // 'ArmDASTimeShifted' with argument 30 on ressource with id '…'".
            if (parsedMsgType == WebAPIClientToServerMessageType.ArmDASTimeShifted)
            {
                responseString = $"Executed '{parsedMsgType}' with argument {m_dataAccessor.Utility.GetQueryParam("time", query)} on ressource with id '{id}'";
            }
            return Ok(responseString);
        }
    }
}
