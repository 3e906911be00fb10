/*
 * Models one polled locality on the client side. It takes poller notifications (results,
 * control-point statistics, polling events, timing, log strings, firmware changes), keeps only
 * those whose OID matches its own, and updates its polling status, timing and statistics objects.
 * Each accepted update then raises NotifyUpdated. Instances are built from live locality data or
 * copied from another PLLocality. Init_exe creates the sub-objects that every handler
 * dereferences, so they must exist before any event is handled.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
  [KnownType(typeof(PLLocalityCV72))]
  [KnownType(typeof(PLLocalityCV10))]
  [KnownType(typeof(PLLocalityHayesModem))]
  [KnownType(typeof(PLLocalityCV12))]
  public class PLLocality : PLPollerObject, ICloneable, IPLPollingStatus, IPLPollingTiming, IPLPollingStatisticControlpoints, IPLLocalityData, IPLPollingEvent
  {
    #region DataMembers start

    [DataMember]
    public LocalityConnectionType ConnectionType { get; protected set; }

    [DataMember]
    public string ConnectionTypeDescription { get; private set; }
    /// <summary>
    /// Polling status of all the controlpoint controlports this locality
    /// </summary>
    [DataMember]
    public PLPollingStatistics PollingStatisticControlpoints { get; private set; }
    [DataMember]
    public PLTimingUpdate PollingTime { get; protected set; }
    [DataMember]
    public PLPollingStatus PollingStatus { get; private set; }
    [DataMember]
    public long ConnectionOID { get; private set; }

    #endregion

    public override DetailWindowType ObjectType { get { return DetailWindowType.LocalityCom; } }
    public Guid Guid { get; set; }

    /// <summary>
    /// Init_exe runs after the base constructor, so the three polling sub-objects are ready before
    /// anything can call a handler.
    /// </summary>
    public PLLocality(PollingMethod pollingMethod, uint oid, Guid guid, string name, uint connectionOID)
      : base(pollingMethod, oid, name)
    {
      Guid = guid;
      ConnectionOID = connectionOID;
      Init_exe();
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="source"></param>
    /// <param name="pollingMethod"></param>
    public PLLocality(PLLocality source, PollingMethod pollingMethod)
      : base(pollingMethod, source.OID, source.Name)
    {
      // Init_exe must come first because CopyFrom_exe copies into the PollingStatus it creates.
      // Statistics and timing are not copied and start fresh.
      Init_exe();
      CopyFrom_exe(source);
    }

    /// <summary>
    /// Constructor building upon source
    /// </summary>
    /// <param name="source"></param>
    public PLLocality(Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData.ILocalityLiveData source)
      : base(source.PollingType, source.OID, source.Name)
    {
      // Fill_exe runs after Init_exe, and then an initial online status built from the live data
      // is pushed through OnUpdateStatus, together with the connection setup OID.
      Init_exe();
      Fill_exe(source);

      OnUpdateStatus(new ObjectOnlineStatus(source.OID, source.OnlineStatus, source.PollingAktiv, 0, source.Locality.ConnectionSetup.OID, 0));
    }

    protected override void Init()
    {
      // The base is reset first, and then this class's sub-objects are replaced with new empty
      // ones.
      base.Init();
      Init_exe();
    }

    private void Init_exe()
    {
      PollingStatisticControlpoints = new PLPollingStatistics(OID);
      PollingTime = new PLTimingUpdate();
      PollingStatus = new PLPollingStatus();
    }

    /// <summary>
    /// Overrides the virtual method and adds the polled locality id
    /// </summary>
    /// <param name="pollerObjectEventData"></param>
    public override void OnPollingResult(IPollerObjectEventData pollerObjectEventData)
    {
      // Results for any other OID are dropped before the base handling.
      if (OID == pollerObjectEventData.OID)
        base.OnPollingResult(pollerObjectEventData);
    }

    /// <summary>
    /// Update to statistics for control unit polling statistics
    /// </summary>
    /// <param name="pollingStatistics"></param>
    public virtual void OnUpdateStatisticsControlUnits(PLPollingStatistics pollingStatistics)
    {
      // A null argument or one for another locality is ignored. A match is copied into the
      // existing statistics object, which is not replaced.
      if (pollingStatistics != null)
        if (pollingStatistics.OID == OID)
        {
          PollingStatisticControlpoints.CopyFrom(pollingStatistics);
          NotifyUpdated();
        }
    }

    /// <summary>
    /// IPLPolling interface implementation
    /// </summary>
    /// <param name="pollingEvent"></param>
    public virtual void OnPollingEvent(PLPollingEvent pollingEvent)
    {
      if (pollingEvent != null)
        if (pollingEvent.OIDLocality == OID)
        {
          // The polling status is copied conditionally, with the KPunkt object type passed in.
          PollingStatus.CopyFromConditional(pollingEvent.PollingStatus, UniLockObjectType.KPunkt);
          NotifyUpdated();
        }
    }

    /// <summary>
    /// Called when the polling service is started or stopped
    /// </summary>
    /// <param name="pollingAction"></param>
    public void OnPollerServiceStateChanged(string pollingAction)
    {
      PollingStatus.PollingAction = pollingAction;
      // Clearing the last checked and polled texts and the timing means no values from before the
      // service state change remain.
      PollingStatus.LastChecked = PollingStatus.LastPolled = string.Empty;
      PollingTime.Clear();
      NotifyUpdated();
    }

    public void OnLogEventString(LogEventString logEventString)
    {
      PollingStatus.PollingAction = logEventString.EventString;
      NotifyUpdated();
    }

    public void OnPollingTimeUpdated(PLTimingUpdate timeStatus)
    {
      if (timeStatus != null)
        if (timeStatus.LocalityOID == OID)
        {
          // The received timing object is stored by reference rather than copied.
          PollingTime = timeStatus;
          NotifyUpdated();
        }
    }

    public virtual void OnFirmwareUpdatestatusChange(FirmwareUpdateState firmwareUpdate)
    {
      // The base class only raises the notification, and derived classes keep the firmware state
      // themselves.
      if (firmwareUpdate.OID == OID)
      {
        NotifyUpdated();
      }
    }

    #region ICloneable

    public object Clone()
    {
      // The copy constructor always builds a PLLocality with the same polling method, so members
      // added by a derived class are not part of the clone.
      return new PLLocality(this, PollingMethod);
    }

    #endregion ICloneable

    #region Recieving side filters + specialized OnretrivedResult methods

    /// <summary>
    /// A null source clears the object. This class's own fields are copied only when the source is
    /// a PLLocality, while the base copy runs for any non-null source.
    /// </summary>
    public override void CopyFrom(PLBase source)
    {
      if (source == null)
        Clear();
      else
      {
        PLLocality lcSource = source as PLLocality;

        if (lcSource != null)
        {
          CopyFrom_exe(lcSource);
        }

        base.CopyFrom(source);
      }
    }

    /// <summary>
    /// Handles the internal copying
    /// </summary>
    /// <param name="lcSource"></param>
    private void CopyFrom_exe(PLLocality lcSource)
    {
      Guid = lcSource.Guid;
      Polled = lcSource.Polled;
      ConnectionType = lcSource.ConnectionType;
      ConnectionTypeDescription = lcSource.ConnectionTypeDescription;
      // PollingStatus is copied into the existing instance, and the statistics and timing objects
      // are left untouched.
      PollingStatus.CopyFrom(lcSource.PollingStatus);
      ConnectionOID = lcSource.ConnectionOID;
    }

    public virtual void Fill(ILocalityLiveData source)
    {
      // The "as" cast passes null to the base Fill when the locality is not an LDBaseType.
      Fill(source.Locality as LDBaseType, source.PollingType);
      Fill_exe(source);

      NotifyUpdated();
    }

    private void Fill_exe(ILocalityLiveData source)
    {
      Guid = source.Locality.Guid;
      Polled = source.PollingAktiv;
      ConnectionType = source.Locality.ConnectionSetup.ConnectionType;
      ConnectionOID = source.Locality.ConnectionSetup.OID;
    }

    #endregion
  }
}
