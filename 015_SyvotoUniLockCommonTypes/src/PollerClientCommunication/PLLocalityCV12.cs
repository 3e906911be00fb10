/*
 * Extends the poller-side locality with USB device details, traffic counters, jumper states and
 * two ID switch values: IDSwitchSetup comes from the configured CV12 locality and IDSwitchLive
 * from polled data. Init_exe creates the sub-objects and sets IDSwitchSetup to 1; Fill and the
 * constructor overwrite it only when the live locality is an LDLocalityCV12. OnPollingResult
 * updates the sub-objects in place from two kinds of result. CopyFrom transfers them from another
 * CV12 instance before the base copy runs.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
  public class PLLocalityCV12 : PLLocality, IPLUSBDeviceInfo, IPLDataTrafficCounters
  {
    public PLLocalityCV12(ILocalityLiveData source)
      : base(source)
    {
      Init_exe();
      // Fill_exe casts the locality without checking, so this type test is its precondition.
      if ((source != null) && (source.Locality is LDLocalityCV12))
        Fill_exe(source);
    }

    #region Properties

    [DataMember]
    public USBDeviceInformation USBDeviceInfo { get; private set; }

    [DataMember]
    public DataCounters DataCounters { get; private set; }

    [DataMember]
    public byte IDSwitchSetup { get; set; }

    [DataMember]
    public byte IDSwitchLive { get; set; }

    [DataMember]
		public Jumpers Jumpers { get; private set; }

    #endregion Properties

    #region Other Methods

    public override DetailWindowType ObjectType
    {
      get { return DetailWindowType.LocalityUsb; }
    }

    public override void OnPollingResult(IPollerObjectEventData pollerObjectEventData)
    {
      if (OID == pollerObjectEventData.OID)
      {
        // A result with a matching OID but any other type is dropped without reaching the base
        // handler.
        if (pollerObjectEventData is DeviceInfoCV12)
        {
          var deviceInfo = (DeviceInfoCV12) pollerObjectEventData;
          USBDeviceInfo.ProcessorID = deviceInfo.ProcessorID.ToString();
          USBDeviceInfo.Software = ULSoftwareVersion.CreateForCV12(deviceInfo.SoftwareNumber, deviceInfo.SoftwareVersion,
                                                                   deviceInfo.SoftwareRevision);
          USBDeviceInfo.LastUpdate = DateTime.Now;
          base.OnPollingResult(pollerObjectEventData);
        }
        else if (pollerObjectEventData is ResultDataUSBDataCounters)
        {
          var resultData = (ResultDataUSBDataCounters) pollerObjectEventData;
          // Counter results refresh the same LastUpdate stamp as device-info results, so the stamp
          // reflects whichever kind arrived last.
          USBDeviceInfo.LastUpdate = DateTime.Now;
          USBDeviceInfo.Uptime = resultData.UpTime;
          IDSwitchLive = resultData.SwitchValue;
          Jumpers.Update(resultData.JumperValue);
          DataCounters.CopyFrom(resultData.DataCounters);
          base.OnPollingResult(pollerObjectEventData);
        }
      }
    }

    public override void CopyFrom(PLBase source)
    {
      if (source != null)
      {
        var lcSource = (source as PLLocalityCV12);
        if (lcSource != null)
        {
          CopyFrom_exe(lcSource);
        }

        base.CopyFrom(source);
      }
      else
      {
        Clear();
      }
    }

    private void CopyFrom_exe(PLLocalityCV12 lcSource)
    {
      // USBDeviceInfo and DataCounters are copied into the existing instances, whereas Jumpers is
      // assigned the source's value directly instead of being copied member by member.
      USBDeviceInfo.CopyFrom(lcSource.USBDeviceInfo);
      DataCounters.CopyFrom(lcSource.DataCounters);
      Jumpers = lcSource.Jumpers;
      IDSwitchLive = lcSource.IDSwitchLive;
      IDSwitchSetup = lcSource.IDSwitchSetup;
      // If this instance has no PollingTime yet, a new one is built from the source's; when both
      // are null it stays null.
      if (PollingTime != null)
        PollingTime.CopyFrom(lcSource.PollingTime);
      else
      {
        if (lcSource.PollingTime != null)
          PollingTime = new PLTimingUpdate(lcSource.PollingTime);
      }
    }

    public override void Fill(ILocalityLiveData source)
    {
      base.Fill(source);

      // Same precondition as in the constructor: Fill_exe's cast needs a CV12 locality.
      if (source.Locality is LDLocalityCV12)
        Fill_exe(source);
    }

    protected override void Init()
    {
      base.Init();
      Init_exe();
    }

    private void Init_exe()
    {
      USBDeviceInfo = new USBDeviceInformation();
      DataCounters = new DataCounters();
			Jumpers = new Jumpers();
      // IDSwitchSetup starts at 1 until a CV12 locality supplies its IDSwitch.
      IDSwitchSetup = 1;
    }

    #endregion Other methods

    #region Private methods

    private void Fill_exe(ILocalityLiveData source)
    {
      IDSwitchSetup = ((LDLocalityCV12) source.Locality).IDSwitch;
    }

    #endregion Private methods

  }
}
