/*
 * Logs hub-method errors that have not already been logged. A HubException whose ErrorData
 * dictionary carries Handled = true, as HubAbstraction.ParseIds and the HubInstance subscription
 * methods produce, only has that marker removed; one without the marker is logged. Errors that are
 * not HubExceptions with dictionary data pass through unlogged.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Collections;
using NLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR
{
    public class ErrorHandlingPipelineModule : HubPipelineModule
    {
        private static ILogger m_logger = LogManager.GetCurrentClassLogger();

        protected override void OnIncomingError(ExceptionContext exceptionContext, IHubIncomingInvokerContext invokerContext)
        {
            IDictionary dic = (exceptionContext.Error as HubException)?.ErrorData as IDictionary;
            if (dic != null)
            {
                if (dic.Contains("Handled") && (bool)dic["Handled"])
                {
                    dic?.Remove("Handled");
                }
                else
                {
                    m_logger.Error(exceptionContext.Error);
                }
            }
            else
            {
                ((exceptionContext.Error as HubException)?.ErrorData as IDictionary)?.Remove("Handled");
            }

            // Runs in every case, after the marker is removed, so the base error handling still
            // receives the error.
            base.OnIncomingError(exceptionContext, invokerContext);
        }
    }
}
