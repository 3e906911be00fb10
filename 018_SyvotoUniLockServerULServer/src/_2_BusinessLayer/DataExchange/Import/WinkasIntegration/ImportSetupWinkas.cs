/*
 * Import setup that covers a window from StartTime to StartTime plus a span; the parameterless
 * form is not invoked and covers 24 hours from now.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
  public class ImportSetupWinkas : ImportSetupInvokable
  {
    public ImportSetupWinkas()
      : this(false, DateTime.Now, TimeSpan.FromHours(24))
    { }

    public ImportSetupWinkas(bool invoked, DateTime startTime, TimeSpan timeSpan)
      : base(invoked)
    {
      StartTime = startTime;
      EndTime = StartTime.Add(timeSpan);
    }

    public DateTime StartTime { get; private set; }
    public DateTime EndTime { get; private set; }
  }
}
