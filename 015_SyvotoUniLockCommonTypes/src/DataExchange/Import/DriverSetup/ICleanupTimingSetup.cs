/*
 * Supplies a cleanup interval and a cleanup cutoff as read-only TimeSpan values.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
   public interface ICleanupTimingSetup
   {
      TimeSpan CleanupInterval { get; }
      TimeSpan CleanupCutoff   { get; }

   }
}
