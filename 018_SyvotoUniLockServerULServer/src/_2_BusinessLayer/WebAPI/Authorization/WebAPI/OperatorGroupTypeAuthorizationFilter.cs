using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;



namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI
{
    /// <summary>
    /// Attribute used for validating a GroupType for endpoints in the WebAPI.
    /// Valid calls in API only allowed if the operator is in one of the valid group types.
    /// If no valid group types is given, any call will be declined.
    /// </summary>
    [System.AttributeUsage(
        System.AttributeTargets.Class | System.AttributeTargets.Method, AllowMultiple = true)]
    public class OperatorGroupTypeAuthorizationFilter : AuthorizationFilterAttribute
    {
        #region Fields

        /// <summary>
        /// The array is empty when the attribute is declared without arguments. Contains then never
        /// matches, so every request is refused.
        /// </summary>
        private readonly OperatorGroupType[] m_AllowedGroupTypes;

        #endregion




        #region Constructor

        /// <summary>
        /// Constructor for attribute
        /// </summary>
        /// <param name="allowedGroupTypes">Valid groupt types for selected views</param>
        public OperatorGroupTypeAuthorizationFilter(params OperatorGroupType[] allowedGroupTypes)
        {
            m_AllowedGroupTypes = allowedGroupTypes;
        }

        #endregion




        #region Methods

        /// <summary> When this call has completed, check the operatorclient to see who to allow through.
        /// Basically, authentication has already been done, and the operator object has already been created, we just need to check
        /// the groups of the operator to see if it's one of (if any) groups specified in the attribute.
        /// </summary>
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            // Authentication has already set the principal. The check also requires the base
            // WebAPI Read claim and an authenticated WebAPIIdentity.
            var principal = actionContext.RequestContext.Principal;
            var isAuthorized = WebAPIAuthorizationChecker.IsAuthorized(principal, m_AllowedGroupTypes);
            if (!isAuthorized)
                HandleUnauthorizedRequest(actionContext);
        }


        /// <summary>
        /// Handles an unauthenticated request by creating an appropriate http response message
        /// </summary>
        /// <param name="actionContext">Action context</param>
        protected void HandleUnauthorizedRequest(HttpActionContext actionContext)
        {
            var response= new ErrorResponse(HttpStatusCode.Forbidden,
                new ErrorResponseContent(ErrorType.AuthorizationError,
                    new[] { new ErrorItem(ErrorCodes.MissingRights,
                        $"You do not have the necessary rights for {actionContext.Request.Method} on this resource") }), actionContext.Request).ResponseMessage;
            // Setting Response short-circuits the pipeline, so the action never runs and the
            // caller gets 403 Forbidden rather than 401.
            actionContext.Response = response;
        }

        #endregion
    }
}
