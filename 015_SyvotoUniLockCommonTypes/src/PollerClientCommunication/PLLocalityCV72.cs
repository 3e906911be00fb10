/*
 * Adds to a locality the details of a CV72 device reached over IP. Polling results of type
 * ResultDataIPUnit refresh the device network information, encryption statuses, current firmware,
 * data counters and ping times. Firmware upload states sent by this side are stored and applied
 * again after each result, so they layer over the status the device reported. Separate handlers
 * take call-status and IP-setup updates, and copying and filling write into the sub-objects
 * created by Init_exe.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  /// <summary>
  /// This class contains localityinformation about a CV72 locality.
  /// </summary>
  [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
  public class PLLocalityCV72 : PLLocality, IPLLocalityCallStatusData, IPLLocalityInfo, IPLIPDeviceInfo, IPLPingTimes, IPLDataTrafficCounters, IPLCallInfo
  {
    [DataMember]
    public IPDeviceNetworkInfomation IPDeviceInfo { get; private set; }
    [DataMember]
    public DataCounters DataCounters { get; private set; }
    [DataMember]
    public Types.PollerClientCommunication.PingTimes PingTimes { get; set; }
    [DataMember]
    public IPAddressInfo IPAddress { get; private set; }
    [DataMember]
    public CV72Version CV72Version { get; private set; }
    [DataMember]
    public EncryptionStatusValue AccessCodeStatus { get; private set; }
    [DataMember]
    public EncryptionStatusValue EncryptionKeyStatus { get; private set; }
    [DataMember]
    public PLCallInfo CallConnectionInfo { get; private set; }
    [DataMember]
    public IFullSoftware CurrentFirmware { get; private set; }
    [DataMember]
    public FirmwareUpdateState LastReceivedFirmwareFromDevice { get; private set; }
    [DataMember]
    public FirmwareUpdateState LastSentFirmwareToDevice { get; private set; }
    [DataMember]
    public bool QuickUploadInProgress { get; private set; }

    /// <summary>
    /// Constructor building upon source
    /// </summary>
    /// <param name="source"></param>
    public PLLocalityCV72(ILocalityLiveData source)
      : base(source)
    {
      // The base constructor has already run PLLocality's Init_exe and Fill_exe. Here the CV72
      // sub-objects are created and then filled from the same source.
      Init_exe();
      Fill_exe(source);
    }

    public override DetailWindowType ObjectType 
    { 
      get 
      {
        // A continuously polled locality uses the IP detail window, and any other uses the timed
        // one.
        if (IsContinuousPolled)
          return DetailWindowType.LocalityIP;

        return DetailWindowType.LocalityIPTimed; 
      } 
    }

    /// <summary>
    /// Overrides the behavior on a polling result by including data from the child device
    /// </summary>
    /// <param name="pollerObjectEventData"></param>
    public override void OnPollingResult(IPollerObjectEventData pollerObjectEventData)
    {
      ResultDataIPUnit ipUnitResult = pollerObjectEventData as ResultDataIPUnit;
      // Any other result type, or a result for another OID, is ignored completely, including the
      // base handling.
      if (ipUnitResult != null && OID == ipUnitResult.OID)
      {
        ParentOID = ipUnitResult.ParentOID;

        AccessCodeStatus = ipUnitResult.AccessCodeStatus;
        EncryptionKeyStatus = ipUnitResult.EncryptionStatus;
        CurrentFirmware = ipUnitResult.CurrentFirmware;

        // This loads the poller-info overload, which also sets LastUpdate to the current time.
        IPDeviceInfo.CopyFrom(ipUnitResult);
        // The firmware state from this polling result is stored first, so the shown status is
        // the current one.
        LastReceivedFirmwareFromDevice = ipUnitResult.FirmwareFromDevice ?? new FirmwareUpdateState();
        // The device status is set first so that the sent upload state applied next can override
        // it. For example, a sent state without FullSoftware turns whatever the device reported
        // into FileNotFound.
        IPDeviceInfo.FirmwareUpdateStatus = LastReceivedFirmwareFromDevice.StatusNumber;
        // LastSentFirmwareToDevice is null until OnFirmwareUpdatestatusChange stores one, and
        // SetFirmwareUpdateState then does nothing.
        IPDeviceInfo.SetFirmwareUpdateState(LastSentFirmwareToDevice);

        DataCounters.CopyFrom(ipUnitResult.DataCounters);
        // Ping times are reported in milliseconds.
        PingTimes.Update(ipUnitResult.PingTimeMS);
        // Base handling runs last, after all device fields are in place. Its OID check passes
        // because the OID was matched above.
        base.OnPollingResult(ipUnitResult);
      }
    }

    /// <summary>
    /// The locality has gotten an update on the call status
    /// </summary>
    /// <param name="callInfo"></param>
    public void OnUpdateCallStatus(LocalityCallStatus callInfo)
    {
      if (OID == callInfo.OID)
      {
        // The call info object is created on the first update and updated in place after that.
        if (CallConnectionInfo == null)
          CallConnectionInfo = new PLCallInfo(callInfo);
        else
          CallConnectionInfo.UpdateCallInfo(callInfo);

        NotifyUpdated();
      }
    }

    /// <summary>
    /// The locality has gotten an update on the IP address
    /// </summary>
    /// <param name="localityInfo"></param>
    public void OnUpdateLocalityInfo(Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.ResultDataIPUnitSetup localityInfo)
    {
      if (OID == localityInfo.OID)
      {
        // The fields of the existing IPAddress object are overwritten rather than the object being
        // replaced.
        IPAddress.Hostname = localityInfo.IPHostname;
        IPAddress.Address = localityInfo.IPAddress;
        IPAddress.Port = localityInfo.IPPort;

        AccessCodeStatus = localityInfo.AccessCodeStatus;
        EncryptionKeyStatus = localityInfo.EncryptionKeyStatus;

        NotifyUpdated();
      }
    }

    /// <summary>
    /// Overrides the behavior on an updated firmware status from a selected firmware upload
    /// </summary>
    /// <param name="firmwareUpdate"></param>
    public override void OnFirmwareUpdatestatusChange(FirmwareUpdateState firmwareUpdate)
    {
      if (OID == firmwareUpdate.OID)
      {
        // The sent state is kept so that every later polling result can apply it again after the
        // device status.
        LastSentFirmwareToDevice = firmwareUpdate;
        IPDeviceInfo.SetFirmwareUpdateState(LastSentFirmwareToDevice);
        base.OnFirmwareUpdatestatusChange(firmwareUpdate);      
      }
    }

    /// <summary>
    /// Create a full copy of the object
    /// </summary>
    /// <param name="source"></param>
    public override void CopyFrom(PLBase source)
    {
      if (source == null)
        Clear();
      else
      {
        // As in the base class, the CV72 fields are copied only from a PLLocalityCV72, and the
        // base copy then runs for any non-null source.
        PLLocalityCV72 lcSource = source as PLLocalityCV72;

        if (lcSource != null)
        {
          CopyFrom_exe(lcSource);
        }

        base.CopyFrom(source);
      }
    }

    /// <summary>
    /// Create a shallow copy of source
    /// </summary>
    /// <param name="source"></param>
    public override void Fill(ILocalityLiveData source)
    {
      if (source == null)
        return;

      // Localities that are not LDLocalityIP are skipped entirely, base fill included.
      if (!(source.Locality is LDLocalityIP))
        return;

      base.Fill(source);
      Fill_exe(source);
    }

    /// <summary>
    /// Overrides this objects init method
    /// </summary>
    protected override void Init()
    {
      base.Init();
      Init_exe();
    }

    private void Init_exe()
    {
      // LastSentFirmwareToDevice and CallConnectionInfo are left null here, and the methods that
      // use them check for that.
      IPDeviceInfo = new IPDeviceNetworkInfomation();
      CV72Version = CV72Version.Unknown;
      IPAddress = new IPAddressInfo();
      DataCounters = new DataCounters();
      PingTimes = new PingTimes();
      AccessCodeStatus = EncryptionStatusValue.Unknown;
      EncryptionKeyStatus = EncryptionStatusValue.Unknown;
      CurrentFirmware = new FullSoftwareType();
      LastReceivedFirmwareFromDevice = new FirmwareUpdateState();
    }

    /// <summary>
    /// Constructs a CV72 device version object
    /// </summary>
    /// <param name="ipLocality"></param>
    /// <returns></returns>
    private CV72Version GetCV72Version(LDLocalityIP ipLocality)
    {
      // LDLocalityCV72v2 gives V2, and any other LDLocalityIP gives V1.
      CV72Version result = CV72Version.V1;
      if (ipLocality is LDLocalityCV72v2)
        result = CV72Version.V2;
      return result;
    }

    /// <summary>
    /// Internal copying
    /// </summary>
    /// <param name="lcSource"></param>
    private void CopyFrom_exe(PLLocalityCV72 lcSource)
    {
      // The data is copied into the existing sub-objects. CurrentFirmware, both firmware states
      // and QuickUploadInProgress are not copied.
      IPDeviceInfo.CopyFrom(lcSource.IPDeviceInfo);
      CV72Version = lcSource.CV72Version;
      IPAddress.CopyFrom(lcSource.IPAddress);
      DataCounters.CopyFrom(lcSource.DataCounters);
      PingTimes.CopyFrom(lcSource.PingTimes);
      AccessCodeStatus = lcSource.AccessCodeStatus;
      EncryptionKeyStatus = lcSource.EncryptionKeyStatus;

      // Call info is copied only when this instance already has its own.
      if (CallConnectionInfo != null)
        CallConnectionInfo.CopyFrom(lcSource.CallConnectionInfo);

      // Timing is created from the source when this instance has none, and copied into the
      // existing object otherwise.
      if (PollingTime == null)
      {
        if (lcSource.PollingTime != null)
          PollingTime = new PLTimingUpdate(lcSource.PollingTime);
      }
      else
        PollingTime.CopyFrom(lcSource.PollingTime);
    }

    /// <summary>
    /// Internal filling
    /// </summary>
    /// <param name="source"></param>
    private void Fill_exe(ILocalityLiveData source)
    {
      // The polling type is set on any existing call info before a timed source replaces that
      // object below.
      if (CallConnectionInfo != null)
        CallConnectionInfo.LocalityPollingType = source.PollingType;
      LDLocalityIP loc = source.Locality as LDLocalityIP;

      if (loc != null)
      {
        // The port is stored as its string form.
        IPAddress.CopyFrom(loc.Hostname, loc.IPAddress, loc.IPPort.ToString());
        ConnectionType = loc.ConnectionSetup.ConnectionType;
        CV72Version = GetCV72Version(loc);
      }

      AccessCodeStatus = source.AccessCodeStatus;
      EncryptionKeyStatus = source.EncryptionKeyStatus;

      if (source is LDLocalityTimed)
      {
        LDLocalityTimed lt = (LDLocalityTimed)source;

        // The tick count of PollingPauseTid is taken as the pause duration.
        TimeSpan duration = System.TimeSpan.FromTicks(lt.PollingPauseTid.Ticks);
        // A new call info object replaces any existing one, built from the timed polling schedule.
        CallConnectionInfo = new PLCallInfo(lt.PollingStartTid, lt.PollingStopTid, duration, lt.PollingAllDay, lt.NextPlannedPollingTime);
      }
    }
  }
}
