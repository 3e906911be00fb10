/*
 * Extends the poller-side locality with a COM port number, which defaults to 1, and the time of
 * the last polling result for this locality. The port is taken from live data only when the
 * locality's connection setup is RS232. It is carried across when copying from another CV10
 * instance, and any other source leaves the current value.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
  public class PLLocalityCV10 : PLLocality
  {
    public PLLocalityCV10(PLLocality source, PollingMethod pollingMethod)
      : base(source, pollingMethod)
    {
      // Init_exe runs before the copy, so a source that is not a CV10 leaves Comport at 1 rather
      // than an earlier value.
      Init_exe();
      var lcSource = source as PLLocalityCV10;
      if (lcSource != null)
        CopyFrom_exe(lcSource);
    }

    public PLLocalityCV10(ILocalityLiveData source)
      : base(source)
    {
      Init_exe();
      Fill_exe(source);
      // Reports the initial online state from the live data, passing the locality's connection
      // setup OID as the fifth argument.
      OnUpdateStatus(new ObjectOnlineStatus(source.Locality.OID, source.OnlineStatus, source.Locality.PollingAktiv, 0, source.Locality.ConnectionSetup.OID, 0));
    }

    #region Properties

    [DataMember]
    public byte Comport { get; set; }

    [DataMember]
    public DateTime LastUpdate { get; set; }

    #endregion Properties

    #region Other Methods

    public override void OnPollingResult(IPollerObjectEventData pollerObjectEventData)
    {
      // Only results addressed to this locality's OID count; the stamp is local time, and nothing
      // else from the event is kept.
      if (OID == pollerObjectEventData.OID)
        LastUpdate = DateTime.Now;
    }

    public override void CopyFrom(PLBase source)
    {
      if (source == null)
      {
        Clear();
        return;
      }

      var lcSource = source as PLLocalityCV10;
      if (lcSource != null)
        CopyFrom_exe(lcSource);

      base.CopyFrom(source);
    }

    public override void Fill(ILocalityLiveData source)
    {
      base.Fill(source);

      // Fill_exe repeats this type test itself, so the check here only avoids a call that would
      // change nothing.
      if (source.Locality.ConnectionSetup is LDLocalityConnectionSetupRS232)
        Fill_exe(source);
    }

    #endregion Other Methods

    #region Private methods

    private void Fill_exe(ILocalityLiveData source)
    {
      var connection = source.Locality.ConnectionSetup as LDLocalityConnectionSetupRS232;
      if (connection != null)
        Comport = connection.ComPort;
    }

    private void CopyFrom_exe(PLLocalityCV10 lcSource)
    {
      Comport = lcSource.Comport;
    }

    protected override void Init()
    {
      base.Init();
      Init_exe();
    }

    private void Init_exe()
    {
      Comport = 1;
    }

    #endregion Private methods
  }
}
