using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.SharedLibrary.Tracing;
using System;
using System.Linq;
using System.ServiceModel;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host.Authentication
{
    /// <summary>
    /// Grants a call when its method needs no check or when the poller is started.
    /// </summary>
    internal class ServiceAutenticator : ServiceAuthorizationManager
    {
        private readonly IMethodValidator m_MethodValidator;
        public ServiceAutenticator(IMethodValidator methodValidator)
        {
            m_MethodValidator = methodValidator;
        }

        /// <summary>
        /// Authenticates the calls from client<br/>
        /// Checks if the service is started and if the called method is allowed from <see cref="m_MethodValidator"/>
        /// </summary>
        /// <param name="operationContext"></param>
        /// <returns></returns>
        public override bool CheckAccess(OperationContext operationContext)
        {
            bool result;
            try
            {
                string methodName = GetCalledMethod(operationContext);
                result = HasMethodAccess(methodName);
                if (result == false)
                    SyvotoTrace.Tracer.TraceWarning("ServiceAutenticator::CheckAccess  The host '{0}' has denied access to '{1}'. Pollerservice was {2}", GetHostname(operationContext), methodName, ServerController.State);
            }
            catch (Exception exc)
            {
                // If reading the action fails, access depends only on the poller state.
                result = IsPollerServiceStarted();
                SyvotoTrace.Tracer.TraceError("ServiceAutenticator::CheckAccess  Exception  {0}", exc.ToString());
            }
            return result;
        }

        private object GetHostname(OperationContext operationContext)
        {
            return operationContext.IncomingMessageProperties.Via.AbsolutePath;
        }

        private bool HasMethodAccess(string calledMethod)
        {

            // Validated methods are allowed only while the poller state is Started. All other
            // methods always pass.
            return !ShallMethodBeValidated(calledMethod)
                   || IsPollerServiceStarted();
        }
        private bool ShallMethodBeValidated(string calledMethod)
        {
            //Checkes if the calledMeted shall be checked. This method return true if the method is not white listed or it is in the check list
            return m_MethodValidator.ValidateMethod(calledMethod);
        }

        private bool IsPollerServiceStarted()
        {
            return ServerController.State == PollerModuleState.Started;
        }

        private string GetCalledMethod(OperationContext operationContext)
        {
            // The action is a URI, and the text after the last slash is the operation name. For
            // example, ".../Service/Ping" gives "Ping".
            return operationContext.IncomingMessageHeaders.Action.Split(new char[] { '/' }).Last();
        }
    }
}
