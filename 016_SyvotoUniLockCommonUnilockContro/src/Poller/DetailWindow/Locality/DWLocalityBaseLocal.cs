using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
  /// <summary>
  /// Base panel for a site the poller reaches directly: it can ask the host to reset the site's
  /// ping times. Derived panels attach their buttons in SubscribeEvents.
  /// </summary>
  public abstract class DWLocalityBaseLocal : DWLocalityBase, IDWPollerLocalityPingTimes
  {
    public event Action<long> ResetPingTimes;

    public abstract void SubscribeEvents();

    public abstract void UnsubscribeEvents();

    /// <summary>
    /// Without valid data there is no OID to send, and nothing is raised.
    /// </summary>
    protected void NotifyResetPingTimes()
    {
      try { if (ResetPingTimes != null && HasValidData) { ResetPingTimes(Datasource.OID); } }catch (Exception _exception){SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));}
    }
  }
}
