/*
 * Defines poller results for modem-type devices. ResultDataLocalityConnectionIPModem extends the
 * IP unit result with GSM module status, startup, uptime and outage counts and signal levels;
 * ResultDataModem carries identity, access-code status, processor and software details, jumper and
 * code values and a ping time; ResultDataModemDataCounters carries uptime, startups, data counters
 * and GSM module information.
 */
using System.Runtime.Serialization;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ResultDataLocalityConnectionIPModem
    : ResultDataIPUnit, IPollerEventDataContainer
  {
    #region Constructor

    /// <summary>
    /// base() already creates CurrentFirmware, FirmwareFromDevice and DataCounters; these lines
    /// replace them with fresh instances, and the CurrentFirmware assignment runs SetDeviceType a
    /// second time.
    /// </summary>
    public ResultDataLocalityConnectionIPModem()
      : base()
    {
      CurrentFirmware           = new FullSoftwareType();
      FirmwareFromDevice        = new FirmwareUpdateState();
      DataCounters              = new DataCounters();
    }
    #endregion Constructor

    #region DataMembers

    [DataMember]
    public Syvoto.UniLock.Common.Types.DataContracts.Enums.GSMModuleStatus GSMModuleStatus        { get; set; }
    [DataMember]
    public uint GSMModuleStartups                           { get; set; }
    [DataMember]
    public uint GSMModuleUptime                             { get; set; }
    [DataMember]
    public uint GSMModuleNetOutages                         { get; set; }
    /// <summary>
    /// Current and mean signal levels are single bytes kept side by side; the mean is not computed
    /// here.
    /// </summary>
    [DataMember]
    public byte GSMModuleCurrentSignalLevel                 { get; set; }
    [DataMember]
    public byte GSMModuleMeanSignalLevel                    { get; set; }

    #endregion DataMembers
  }

  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ResultDataModem
    : IPollerObjectEventData, IPollerEventDataContainer
  {
    #region Constructor
    
    /// <summary>
    /// Every member except PingTimeMS is set explicitly, and PingTimeMS keeps its field default of
    /// 0; SoftwareRevision starts at DateTime.MinValue, the same starting value DeviceInfoCV12
    /// uses.
    /// </summary>
    public ResultDataModem()
    {
      OID             = 0;
      ParentOID       = 0;
      AccessCodeStatus= EncryptionStatusValue.Unknown;
      ProcessorID     = 0;
      SoftwareNumber  = 0;
      SoftwareVersion = 0;
      SoftwareRevision= DateTime.MinValue;
      JumperValue     = 0;
      CodeValue      = 0;
    }

    #endregion Constructor

    #region General DataMembers
    [DataMember]
    public long OID                           { get; set; }
    [DataMember]
    public long ParentOID                     { get; set; }
    #endregion General DataMembers

    #region Access Code related DataMembers
    /// <summary>
    /// The Encryption Status of the AccessCode.
    /// </summary>
    [DataMember]
    public EncryptionStatusValue AccessCodeStatus { get; set; }
    #endregion Encryption related DataMembers

    #region Hardware related DataMembers
    [DataMember]
    public byte ProcessorID                   { get; set; }
    [DataMember]
    public ushort SoftwareNumber              { get; set; }
    [DataMember]
    public ushort SoftwareVersion             { get; set; }
    /// <summary>
    /// Here SoftwareRevision is a DateTime, whereas ResultDataControlpoint keeps it as a long.
    /// </summary>
    [DataMember]
    public DateTime SoftwareRevision          { get; set; }
    #endregion Hardware related DataMembers

    [DataMember]
    public byte JumperValue                   { get; set; }
    [DataMember]
    public byte CodeValue                    { get; set; }

    /// <summary>
    /// PingTimeMS is a public field, not a property, and is still serialized because it carries
    /// DataMember.
    /// </summary>
    [DataMember]
    public ushort PingTimeMS;
  }

  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ResultDataModemDataCounters
    : IPollerObjectEventData, IPollerEventDataContainer
  {
    #region Constructor
    
    /// <summary>
    /// ParentOID and PingTimeMS are left at 0; UpTime starts as a zero TimeSpan, and DataCounters
    /// and GsmModuleInfo start as new objects, so neither is null on a freshly constructed
    /// instance.
    /// </summary>
    public ResultDataModemDataCounters()
    {
      OID               = 0;
      AccessCodeStatus  = EncryptionStatusValue.Unknown;
      UpTime            = TimeSpan.FromSeconds(0);
      StartupsCount     = 0;
      DataCounters      = new DataCounters();
      GsmModuleInfo     = new GSMModule();
      JumperValue       = 0;
      CodeValue        = 0;
    }

    #endregion Constructor

    #region General DataMembers
    [DataMember]
    public long OID                                         { get; set; }
    [DataMember]
    public long ParentOID                                   { get; set; }
    #endregion General DataMembers

    #region Access Code related DataMembers
    /// <summary>
    /// The Encryption Status of the AccessCode.
    /// </summary>
    [DataMember]
    public EncryptionStatusValue AccessCodeStatus           { get; set; }
    #endregion Encryption related DataMembers

    #region Hardware related DataMembers
    [DataMember]
    public TimeSpan UpTime                                  { get; set; }
    [DataMember]
    public uint StartupsCount                               { get; set; }
    /// <summary>
    /// Written with its full namespace, it is the same Firmware.DataCounters type that the short
    /// name resolves to elsewhere in this file.
    /// </summary>
    [DataMember]
    public Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware.DataCounters DataCounters { get; set; }
    [DataMember]
    public GSMModule GsmModuleInfo                          { get; set; }
    #endregion Hardware related DataMembers

    [DataMember]
    public byte JumperValue                                 { get; set; }
    [DataMember]
    public byte CodeValue                                  { get; set; }

    [DataMember]
    public ushort PingTimeMS;
  }
}
