/*
 * Static helpers that read details of the current WCF call, each giving the value through an out
 * parameter and returning a bool for success. With no current OperationContext, the callback,
 * channel and session id come back null and those methods return false.
 */
using System.ServiceModel;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.SharedLibrary.ServiceModel;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions
{
    internal class ULOperationContext
    {
        #region Public methods
        public static bool GetCurrentCallbackContract(out IULEventCallbackContract callbackContract)
        {
            callbackContract = null;

            if (IsCurrentOperationContextAvailable())
            {
                callbackContract = OperationContext.Current.GetCallbackChannel<IULEventCallbackContract>();
            }

            // False when there is no operation context.
            return callbackContract != null;
        }
        public static bool GetCurrentChannel(out IContextChannel currentChannel)
        {
            currentChannel = null;

            if (IsCurrentOperationContextAvailable())
            {
                currentChannel = OperationContext.Current.Channel;
            }

            return currentChannel != null;
        }

        public static bool GetCurrentSessionId(out string sessionId)
        {
            sessionId = null;
            if (IsCurrentOperationContextAvailable())
            {
                sessionId = OperationContext.Current.SessionId;
            }

            // An operation that has no session id counts as a failure, the same as having no
            // context.
            return !string.IsNullOrEmpty(sessionId);
        }
        public static bool GetCurrentRemoteAddress(out string remoteAddress)
        {
            // The Try call's own result is ignored; success is judged only from the address
            // string.
            WcfUtils.TryGetRemoteEndpointAddress(out remoteAddress);

            return !string.IsNullOrEmpty(remoteAddress);
        }
        public static bool GetCurrentRemotePort(out int remotePort)
        {
            WcfUtils.TryGetRemoteEndpointPort(out remotePort);

            // Success means the value lies in the TCP/UDP port range 0 to 65535; for example, 8080
            // gives true and -1 gives false.
            return 0 <= remotePort && remotePort <= 0xFFFF;
        }

        private static bool IsCurrentOperationContextAvailable()
        {
            return OperationContext.Current != null;
        }

        #endregion Public methods
    }
}
