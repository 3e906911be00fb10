using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Owin;
using NLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware
{
    public class ConnectionThrottleModule : OwinMiddleware
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private static int _currentRequestCount;
        private readonly int m_MaxConcurrentRequests;

        public ConnectionThrottleModule(OwinMiddleware next) : base(next)
        {
        }

        public ConnectionThrottleModule(OwinMiddleware next, int maxConcurrentRequests) : base(next)
        {
            m_MaxConcurrentRequests = maxConcurrentRequests;
        }

        public override async Task Invoke(IOwinContext context)
        {
            try
            {
                if (IsSignalRPath(context))
                {
                    await Next.Invoke(context);
                    return;
                }

                // The counter is raised even when the request is then refused, so the finally
                // block's decrement balances every path that is not a live-update path. The count
                // is static and shared by every instance of this module.
                if (Interlocked.Increment(ref _currentRequestCount) > m_MaxConcurrentRequests)
                {
                    CreateBusyResponse(context);
                    return;
                }

                await Next.Invoke(context);
            }
            catch (ObjectDisposedException ex)
            {
                // Disposed-object errors from the listener request or response are not logged. Any
                // other disposed object is logged.
                if (ex.ObjectName != "System.Net.HttpListenerRequest" &&
                    ex.ObjectName != "Microsoft.Owin.Host.HttpListener.RequestProcessing.OwinHttpListenerResponse")
                    _logger.Error(ex);
            }
            catch (NullReferenceException ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                // The path is checked again so that live-update requests, which never raised the
                // counter, do not lower it.
                if (!IsSignalRPath(context)) Interlocked.Decrement(ref _currentRequestCount);
            }
        }

        private static bool IsSignalRPath(IOwinContext context)
        {
            return context.Request.Path.HasValue && context.Request.Path.Value.StartsWith("/signalr");
        }

        private void CreateBusyResponse(IOwinContext context)
        {
            if (context == null)
                return;
            context.CreateResponse(429, "Too Many Requests", "Contact UniLock if the problem repeats regularly");
        }
    }
}
