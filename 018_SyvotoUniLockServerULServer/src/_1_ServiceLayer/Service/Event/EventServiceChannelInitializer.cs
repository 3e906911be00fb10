/*
 * Ties the removal of a client session to the lifetime of its event service channel.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event
{
    public  class EventServiceChannelInitializer : IChannelInitializer
    {
        public void Initialize(IClientChannel channel)
        {
            // Closed and Faulted share one handler, so the session is removed however the channel
            // ends.
            channel.Closed += OnClosed;
            channel.Faulted += OnClosed;
        }
        
        private void OnClosed(object sender, EventArgs e)
        {
            // remove client connection

            string sessionID = ((IClientChannel)sender).SessionId;
            try
            {
                // The session is removed by the channel's SessionId. A failure is traced together
                // with that id and is not rethrown.
                ClientSessions.Instance.RemoveSession(sessionID);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("EventServiceChannelInitializer::OnClosed  Exception  {0} - RemoveClient '{1}'", ex.ToString(), sessionID);
            }
        }
    }
}
