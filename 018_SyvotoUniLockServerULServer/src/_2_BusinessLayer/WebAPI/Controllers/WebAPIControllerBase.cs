/*
 * Shared request handling for the resource controllers. Each helper hands ActionContext to the
 * accessor before calling it and checks the result's Errors before using its data. Successful
 * outcomes become HTTP answers: OK with the dtos and a total-count header, 201 with a Location for
 * a create, 200 with the re-read dto after an update, and 204 after a delete. Accessor errors, a
 * missing dto and a missing body all go through Error, which takes its status from the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    /// <summary>
    /// Base of the setup resource controllers: turns the resource requests into calls on the
    /// data accessor and its result into the response. Ids arrive as strings; one that is no Guid
    /// is answered 400, an accessor result with errors with its status code and the errors.
    /// The actions here carry no route; a controller routes the ones it offers.
    /// </summary>
    public abstract class WebAPIControllerBase<T> : ApiController
    {
        /// <summary>
        /// Response header carrying the number of resources of the type when a list is returned.
        /// </summary>
        public const string TotalCountHeader = "X-Total-Count";

        protected WebAPIControllerBase(IDataController<T> dataAccessor)
        {
            // Because a null accessor fails here, the helpers below use DataAccessor without
            // checking it.
            DataAccessor = dataAccessor ?? throw new ArgumentNullException(nameof(dataAccessor));
        }

        public IDataController<T> DataAccessor { get; }

        public virtual IHttpActionResult Get(string id)
        {
            return GetResource(id);
        }

        public virtual IHttpActionResult Delete(string id)
        {
            return DeleteResource(id);
        }

        public virtual IHttpActionResult Post([FromBody] T resource)
        {
            return CreateResource(resource);
        }

        /// <summary>
        /// Patch and Put both end in UpdateResource, so the base class treats them the same and
        /// leaves any difference to the accessor's Update.
        /// </summary>
        public virtual IHttpActionResult Patch([FromBody] T resource, string id)
        {
            return UpdateResource(id, resource);
        }

        public virtual IHttpActionResult Put([FromBody] T resource, string id)
        {
            return UpdateResource(id, resource);
        }

        protected IHttpActionResult GetResources(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The accessor receives the current ActionContext before each call, so it works with
            // the context of the request being handled.
            DataAccessor.ActionContext = ActionContext;
            // The query string pairs are passed on unparsed; the accessor reports the total count
            // apart from the dtos it returns.
            IDataAccessorResult result = DataAccessor.GetAll(Request.GetQueryNameValuePairs(), out int totalRecordCount, out bool fullObjects, cancellationToken);
            if (result.Errors.Count > 0)
                return Error(result);

            HttpResponseMessage response = Request.CreateResponse(HttpStatusCode.OK, result.RootDtos);
            // The total count travels in a header, so the body holds only the dtos.
            response.Headers.Add(TotalCountHeader, totalRecordCount.ToString());
            return ResponseMessage(response);
        }

        protected IHttpActionResult GetResource(string id)
        {
            if (!Guid.TryParse(id, out Guid guid))
                return BadRequest(InvalidGuidMessage(id));

            DataAccessor.ActionContext = ActionContext;
            IDataAccessorResult result = DataAccessor.GetById(guid);
            if (result.Errors.Count > 0)
                return Error(result);
            // Errors are checked first. A result with no errors and no dto means nothing was
            // found, for example an object the poller does not hold, and it becomes a not-found
            // error that names the id as it was sent.
            return result.RootDto == null ? NotFound(id) : Ok(result.RootDto);
        }

        protected IHttpActionResult CreateResource(T resource)
        {
            // A missing body is refused with EmptyRequest before the accessor is called.
            if (resource == null)
                return Error(new DataAccessorResult((IRootDto)null, new ErrorItem(ErrorCodes.EmptyRequest, "The request has no resource.")));

            DataAccessor.ActionContext = ActionContext;
            IDataAccessorResult result = DataAccessor.Create(resource, out Guid id);
            if (result.Errors.Count > 0)
                return Error(result);

            // GetLeftPart keeps the path without the query, and TrimEnd stops a double slash. For
            // example, a POST to .../gateway/?x=1 that creates id g gives the location
            // .../gateway/g.
            var location = new Uri(Request.RequestUri.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/" + id);
            // The body is the resource read back through GetById, not the one that was posted. If
            // that read finds nothing, the body is null.
            return Created(location, DataAccessor.GetById(id).RootDto);
        }

        protected IHttpActionResult UpdateResource(string id, T resource)
        {
            if (!Guid.TryParse(id, out Guid guid))
                return BadRequest(InvalidGuidMessage(id));
            if (resource == null)
                return Error(new DataAccessorResult((IRootDto)null, new ErrorItem(ErrorCodes.EmptyRequest, "The request has no resource.")));

            DataAccessor.ActionContext = ActionContext;
            IDataAccessorResult result = DataAccessor.Update(resource, guid);
            if (result.Errors.Count > 0)
                return Error(result);
            // As with create, the body is the resource as read back after the update, not the one
            // submitted.
            return Ok(DataAccessor.GetById(guid).RootDto);
        }

        protected IHttpActionResult DeleteResource(string id)
        {
            if (!Guid.TryParse(id, out Guid guid))
                return BadRequest(InvalidGuidMessage(id));

            DataAccessor.ActionContext = ActionContext;
            IDataAccessorResult result = DataAccessor.Delete(guid);
            if (result.Errors.Count > 0)
                return Error(result);
            return StatusCode(HttpStatusCode.NoContent);
        }

        protected string InvalidGuidMessage(string id)
        {
            return $"Invalid ID: '{id}' is not a Guid.";
        }

        private IHttpActionResult NotFound(string id)
        {
            // The status code is taken from the result built with ErrorCodes.NotFound, like every
            // other error here.
            return Error(new DataAccessorResult((IRootDto)null, new ErrorItem(ErrorCodes.NotFound, $"No resource with id = '{id}' was found.")));
        }

        protected IHttpActionResult Error(IDataAccessorResult result)
        {
            // Every accessor error is answered with a validation-error body that carries the
            // result's status code and all of its error items.
            return new ErrorResponse(result.StatusCode, new ErrorResponseContent(ErrorType.ValidationError, result.Errors), Request);
        }
    }
}
