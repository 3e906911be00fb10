/*
 * Base attribute for Web API filters that refuse a request unless the caller's claims grant a
 * rights level on at least one of a list of data types. Subclasses set RightsLevel and fill
 * DataTypes. OnAuthorization passes the request principal, the level and the list to
 * WebAPIAuthorizationChecker. On refusal it sets a 403 MissingRights response on the action
 * context, so the action does not run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public abstract class OperatorRightAuthorizationFilter : AuthorizationFilterAttribute
    {
        public string DataType
        {
            get => DataTypes.FirstOrDefault();
            set => DataTypes.AddOrUpdateExisting(0, value);
        }


        public List<string> DataTypes { get; set; } = new List<string>();
        public string RightsLevel { get; set; }

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            var principal = actionContext.RequestContext.Principal;
            // With a non-blank level and a non-empty list, a claim whose type equals some entry
            // and whose value equals the level is needed. With a blank level, any claim of a
            // listed type passes. An empty list always fails, as does a principal without the
            // WebAPI Read claim.
            var isAuthorized = WebAPIAuthorizationChecker.IsAuthorized(principal, RightsLevel, DataTypes);
            if (!isAuthorized)
                HandleUnauthorizedRequest(actionContext);
        }


        /// <summary>
        /// Handles an unauthenticated request by creating an appropriate http response message
        /// </summary>
        /// <param name="actionContext">Action context</param>
        protected void HandleUnauthorizedRequest(HttpActionContext actionContext)
        {
            var errorContent = new ErrorResponseContent(ErrorType.AuthorizationError,
                new[] { new ErrorItem(ErrorCodes.MissingRights,
                    $"You do not have the necessary rights for {actionContext.Request.Method} on this resource") });
            var response = new ErrorResponse(HttpStatusCode.Forbidden, errorContent, actionContext.Request).ResponseMessage;
            actionContext.Response = response;
        }
    }
}
