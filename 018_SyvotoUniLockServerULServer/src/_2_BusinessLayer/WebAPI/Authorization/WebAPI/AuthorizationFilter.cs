/*
 * Enforces Web API access rules before an action runs. AuthorizationFilter subclasses supply a
 * claim type (DataType), a claim value (RightsLevel) or both, and OnAuthorization checks the
 * request principal against them. On failure it writes a 401 error response into the action
 * context. Every non-admin caller must also hold the base API claim before the specific check is
 * made. HttpsValidator is a separate filter that answers non-HTTPS requests with 403. Setting
 * actionContext.Response is what stops the action; leaving it null lets the request continue.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Claims;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI
{
    /// <summary>
    /// AllowMultiple lets several requirements be stacked on one controller or action, and each
    /// instance checks its own DataType and RightsLevel.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public abstract class AuthorizationFilter : AuthorizationFilterAttribute
    {
        #region Public Constructors
        protected AuthorizationFilter()
        {
        }

        protected AuthorizationFilter(string dataType, string rightsLevel)
        {
            DataType = dataType;
            RightsLevel = rightsLevel;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Enum.GetName returns the member name, so by default the required claim has type
        /// "ApiAccess" and the value in BaseAPIRightsLevel, "Read".
        /// </summary>
        public string BaseAPIRight { get; set; } = Enum.GetName(typeof(UniLockObjectType), UniLockObjectType.ApiAccess);

        public string BaseAPIRightsLevel { get; set; } = "Read";

        public string DataType { get; set; }

        public string RightsLevel { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Acts only on failure; a request that passes leaves Response untouched.
        /// </summary>
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            if (!IsAuthorized(actionContext))
            {
                HandleUnauthorizedRequest(actionContext);
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Checks run in this order. An identity that is a WebAPIIdentity but not authenticated is
        /// rejected first. An admin identity passes without any claim checks. Anyone else needs the
        /// base API claim plus the configured claim. With DataType T and RightsLevel V the
        /// principal needs a claim of exactly that type and value. With only DataType set, any
        /// value of that type passes, and with only RightsLevel set, any claim type with that value
        /// passes. If both are blank, or the principal is not a ClaimsPrincipal, the result is
        /// false.
        /// </summary>
        protected bool IsAuthorized(HttpActionContext actionContext)
        {
            var user = actionContext.RequestContext.Principal as ClaimsPrincipal;
            var identity = user?.Identity as Middleware.Authentication.WebAPIIdentity;

            if (identity != null && !identity.IsAuthenticated)
            {
                return false;
            }
            else if (identity?.HasAdminRights == true)
            {
                return true;
            }
            else if (user != null && AllowedAPIRequests(user))
            {
                if (!string.IsNullOrWhiteSpace(DataType) && !string.IsNullOrWhiteSpace(RightsLevel))
                {
                    return user.HasClaim(DataType, RightsLevel);
                }
                else if (!string.IsNullOrWhiteSpace(DataType))
                {
                    return user.HasClaim(x => x.Type == DataType);
                }
                else if (!string.IsNullOrWhiteSpace(RightsLevel))
                {
                    return user.HasClaim(x => x.Value == RightsLevel);
                }
            }
            return false;
        }

        protected void HandleUnauthorizedRequest(HttpActionContext actionContext)
        {
            HttpResponseMessage msg = new ErrorResponse(System.Net.HttpStatusCode.Unauthorized, new ErrorResponseContent(ErrorType.AuthorizationError,
                new[]
                    {
                        new ErrorItem {
                            ErrorType = ErrorCodes.MissingRights,
                            ErrorMessages = new List<string> { "You do not have the necessary rights for this resource" }
                        }
                    }, actionContext.Request.ShouldIncludeErrorDetail())
                , actionContext.Request).ResponseMessage;
            // The WWW-Authenticate header names the Basic scheme with a UTF-8 charset parameter,
            // telling the client how to resend credentials.
            msg.Headers.WwwAuthenticate.Add(new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", string.Format("charset={0}", "UTF-8")));
            actionContext.Response = msg;

            return;
        }

        /// <summary>
        /// The caller must pass a non-null principal; IsAuthorized checks this before calling.
        /// </summary>
        protected bool AllowedAPIRequests(ClaimsPrincipal principal)
        {
            return principal.HasClaim(BaseAPIRight, BaseAPIRightsLevel);
        }

        #endregion Protected Methods
    }

    public class HttpsValidator : AuthorizationFilterAttribute
    {
        #region Public Methods

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            // A null context or request is let through unchecked. Any other scheme than "https"
            // gets 403 and the RequireHttps error item.
            if (actionContext?.Request != null && !actionContext.Request.RequestUri.Scheme.Equals(Uri.UriSchemeHttps))
            {
                HttpResponseMessage msg = new ErrorResponse(System.Net.HttpStatusCode.Forbidden, new ErrorResponseContent(ErrorType.AuthorizationError,
                    new[]
                        {
                        new ErrorItem {
                            ErrorType = ErrorCodes.RequireHttps,
                            ErrorMessages = new List<string> { "Requested URI requires HTTPS" }
                        }
                        }, actionContext.Request.ShouldIncludeErrorDetail())
                    , actionContext.Request).ResponseMessage;
                actionContext.Response = msg;
            }
        }

        #endregion Public Methods
    }
}
