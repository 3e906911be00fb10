/*
 * Declares a Web API controller for alarm log entries that lists alarms or posts a list of long
 * log ids, with its data work held in a settable alarm data accessor.
 */
using System.Collections.Generic;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Log;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Alarm
{
    public interface IAlarmController : IHttpController 
    {
        IAlarmDataAccessor DataAccessor { get; set; }

        IHttpActionResult Get(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes long log ids, the same type that IAlarmDataAccessor.ClearAlarms accepts.
        /// </summary>
        IHttpActionResult Post(IEnumerable<long> ids,
            CancellationToken cancellationToken = default(CancellationToken));
    }
}
