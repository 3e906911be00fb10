/*
 * Base for service clients that own a ping thread container. StopPings traces any failure as
 * critical and does not rethrow, including a container that was never set.
 */
#region Directives
using System;
using Syvoto.UniLock.Common.CommonClassLib.PingThreads.Container;
using Syvoto.SharedLibrary.Tracing;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients {
	public class ULServiceClientBase {
		protected IPingThreadContainer m_PingThreadContainer = null;

		public void StopPings() {
			try {
				m_PingThreadContainer.Stop();
			}
			catch (Exception e) {
				SyvotoTrace.Tracer.TraceCritical("ULServiceClient::StopPings  Exception  {0}", e.ToString());
			}
		}
	}
}
