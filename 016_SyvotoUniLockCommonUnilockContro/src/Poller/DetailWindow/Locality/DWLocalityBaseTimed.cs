using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
  /// <summary>
  /// Base panel for a site that is called at set times: it can also ask the host to call the site
  /// now and refresh it.
  /// </summary>
  public abstract class DWLocalityBaseTimed : DWLocalityBaseCombined, IDWPollerTimedLocality
  {
    public event Action<long> UpdateTimedLocality;

    /// <summary>
    /// Without valid data there is no OID to send, and nothing is raised.
    /// </summary>
    protected void NotifyUpdateTimedLocality()
    {
      try { if (UpdateTimedLocality != null && HasValidData) { UpdateTimedLocality(Datasource.OID); } }catch (Exception _exception){SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));}
    }
  }
}
