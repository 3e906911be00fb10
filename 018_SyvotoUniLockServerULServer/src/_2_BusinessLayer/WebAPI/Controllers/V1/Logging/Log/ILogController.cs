/*
 * Declares an asynchronous Web API controller for log entries. It has one action for the whole
 * list and one for a single entry by string id, both cancellable.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using Microsoft.Owin;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Log
{
    public interface ILogController: IHttpController
    {
        /// <summary>
        /// Its data work goes through this settable accessor.
        /// </summary>
        ILogDataAccessor DataAccessor { get; set; }

        Task<IHttpActionResult> Get(CancellationToken cancellationToken = default(CancellationToken));

        Task<IHttpActionResult> Get(string id,
            CancellationToken cancellationToken = default(CancellationToken));
    }
}
