/*
 * Locality live data with timing: the next planned polling time, PollingPauseTid, PollingStartTid
 * and PollingStopTid, and the last check and call details. It also has an all-day polling switch.
 */
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
   public interface ILDLocalityTimed : ILocalityLiveData, IEncryptionUnitLiveData
   {
      DateTime NextPlannedPollingTime { get; set; }
      DateTime PollingPauseTid { get; set; }
      DateTime PollingStartTid { get; set; }
      DateTime PollingStopTid { get; set; }
      DateTime LastChecked { get; set; }
      string LastCallStatus { get; set; }
      bool ExtraCheckUnit { get; set; }
      bool PollingAllDay { get; set; }
      DateTime LastCallTime { get; set; }
      /// <summary>
      /// The duration is held in milliseconds as an int, so it can hold at most about 24.8 days.
      /// </summary>
      int LastCallDurationMS { get; set; }
   }
}
