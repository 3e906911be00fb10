/*
 * Pings only the system service, using the base class's default DoPing because no main method is
 * passed. Start and Stop trace any exception as critical instead of rethrowing it.
 */
using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PingThreads.Container
{
    public class PingThreadContainerAdmin : PingThreadContainerBase, IPingThreadContainer
    {
        public PingThreadContainerAdmin(ServiceHandlerContainerBase serviceHandlerContainer) :
            base(serviceHandlerContainer)
        {
        }

        public override void Start()
        {
            try
            {
                StartPing(ULServiceType.UlSystem);
            }
            catch (Exception ex)
            {
                // ex.ToString keeps the stack trace in the traced message.
                SyvotoTrace.Tracer.TraceCritical(DebugInfo.GetMethodInfo(ex.ToString()));
            }
        }

        public override void Stop()
        {
            try
            {
                StopPing(ULServiceType.UlSystem);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceCritical(DebugInfo.GetMethodInfo(ex.ToString()));
            }
        }
    }
}
