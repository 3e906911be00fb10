/*
 * Poller result with the traffic counters of a USB-connected device: identity, uptime, a
 * Firmware.DataCounters object, and switch and jumper byte values.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ResultDataUSBDataCounters
    : IPollerObjectEventData, IPollerEventDataContainer
  {
    #region Constructor
    
    /// <summary>
    /// DataCounters is created here so it is not null on a new instance, and UpTime starts at zero;
    /// SwitchValue is not set and keeps its default of 0.
    /// </summary>
    public ResultDataUSBDataCounters()
    {
      OID               = 0;
      ParentOID         = 0;
      UpTime            = TimeSpan.FromSeconds(0);
      DataCounters      = new Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware.DataCounters();
      JumperValue       = 0;
    }

    #endregion Constructor

    #region General DataMembers
    [DataMember]
    public long OID                                         { get; set; }
    [DataMember]
    public long ParentOID                                   { get; set; }
    #endregion General DataMembers

    #region Hardware related DataMembers
    [DataMember]
    public TimeSpan UpTime                                  { get; set; }
    [DataMember]
    public Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware.DataCounters DataCounters { get; set; }
    #endregion Hardware related DataMembers

    /// <summary>
    /// SwitchValue and JumperValue are separate raw bytes, stored without any decoding here.
    /// </summary>
    [DataMember]
    public byte SwitchValue                                 { get; set; }
    [DataMember]
    public byte JumperValue                                 { get; set; }
  }
}
