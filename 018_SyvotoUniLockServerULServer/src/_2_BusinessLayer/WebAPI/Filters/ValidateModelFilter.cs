using System.Net;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Filters
{
    /// <summary>
    /// Refuses a request whose body did not bind or failed its DTO's validation with 400 and one
    /// error item per failing field, before the action runs.
    /// </summary>
    public class ValidateModelFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            if (!actionContext.ModelState.IsValid)
            {
                actionContext.Response = new ErrorResponse(HttpStatusCode.BadRequest,
                    new ErrorResponseContent(actionContext.ModelState), actionContext.Request).ResponseMessage;
            }
        }
    }
}
