/*
 * Web API authorization filter that answers any non-https request with 403 Forbidden and an
 * ErrorResponseContent carrying ErrorCodes.RequireHttps. Setting Response stops the action from
 * running. For https requests, or a null context or request, it does nothing.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI
{
	public class HttpsFilter : AuthorizationFilterAttribute
	{
		/// <summary>
		/// Override authorization
		/// </summary>
		public override void OnAuthorization( HttpActionContext actionContext )
		{
			// Ordinal comparison is enough here because Uri reports its scheme in lower case.
			if(actionContext?.Request != null && !actionContext.Request.RequestUri.Scheme.Equals( Uri.UriSchemeHttps ))
			{
				ErrorItem[] errorItems =
					{
					new ErrorItem(ErrorCodes.RequireHttps, "Requested URI requires HTTPS", null)
				};
				ErrorResponseContent errorResponseContent = new ErrorResponseContent(ErrorType.AuthorizationError, errorItems);
				actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Forbidden, errorResponseContent);
			}
		}
	}
}
