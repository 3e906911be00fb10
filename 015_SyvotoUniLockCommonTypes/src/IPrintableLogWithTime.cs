/*
 * Adds PC time, a nullable KPunkt time and the log ID.
 */
using System;

namespace Syvoto.UniLock.Common.Types
{
  public interface IPrintableLogWithTime : IPrintableLog
  {
    DateTime PCDateTime { get; }
    Nullable<DateTime> KPunktDateTime { get; }
    long ID { get; }
  }
}
