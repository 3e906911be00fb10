using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
  /// <summary>
  /// Base panel for a site that is both pinged and called: it can also ask the host to reset the
  /// site's call statistics.
  /// </summary>
  public abstract class DWLocalityBaseCombined : DWLocalityBaseLocal, IDWPollerLocalityCallStatistics
  {
    public event Action<long> ResetCallStatistics;

    /// <summary>
    /// Without valid data there is no OID to send, and nothing is raised.
    /// </summary>
    protected void NotifyResetCallStatistics()
    {
      try { if (ResetCallStatistics != null && HasValidData) { ResetCallStatistics(Datasource.OID); } }catch (Exception _exception){SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));}
    }
  }
}
