/*
 * Holds what is polled from a network-attached unit: identity, clock and uptime, current firmware,
 * network and DNS settings, encryption status, data counters and firmware-update state. DeviceType
 * can be derived: assigning CurrentFirmware runs SetDeviceType, which maps PIC firmware numbers to
 * a ULDeviceType, and SoftwareVersion is computed from the firmware's major and minor versions on
 * each read. The constructor fills CurrentFirmware, FirmwareFromDevice and DataCounters with new
 * objects; the address arrays and strings stay null.
 */
using System.Runtime.Serialization;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ResultDataIPUnit
      : IPollerObjectEventData, IPollerEventDataContainer,
      IPollerObjectIPDeviceInfo, IEncryptionStatus
  {
    #region Constructor
    /// <summary>
    /// Assigning CurrentFirmware goes through the property, not the field, so SetDeviceType already
    /// runs once against the new FullSoftwareType.
    /// </summary>
    public ResultDataIPUnit()
    {
      CurrentFirmware           = new FullSoftwareType();
      FirmwareFromDevice        = new FirmwareUpdateState();
      DataCounters              = new DataCounters();
    }
    #endregion Constructor

    #region General DataMembers
    [DataMember]
    public long OID                                                       { get; set; }
    [DataMember]
    public long ParentOID                                                 { get; set; }

    [DataMember]
    public byte ProcessorID                                               { get; set; }
    [DataMember]
    public long DeviceTimeTicks                                           { get; set; }
    [DataMember]
    public uint Uptime                                                    { get; set; }
    #endregion General DataMembers

    #region Software related DataMembers

    /// <summary>
    /// Backing field for CurrentFirmware, kept explicit so the setter can run SetDeviceType after
    /// each assignment.
    /// </summary>
    private IFullSoftware m_CurrentFirmware;

    [DataMember]
    public IFullSoftware CurrentFirmware
    {
      get { return m_CurrentFirmware; }
      set
      {
        m_CurrentFirmware = value;
        SetDeviceType();
      }
    }
    /// <summary>
    /// Not a data member; computed on each read as MajorVersion*100 + MinorVersion, so major 2 and
    /// minor 15 give 215.
    /// </summary>
    public UInt16 SoftwareVersion
    {
      get { return (UInt16)(CurrentFirmware.MajorVersion*100 + CurrentFirmware.MinorVersion); }
    }

	  /// <summary>
	  /// Upper-cases SoftwareType before comparing it with "PIC", so any letter case matches; for
	  /// PIC firmware, software number 136 maps to CV17 and 135 or 150 to CV72. Any other type or
	  /// number leaves DeviceType as it was, so an earlier value survives a firmware assignment
	  /// that matches nothing.
	  /// </summary>
	  private void SetDeviceType()
	  {
        if(CurrentFirmware.SoftwareType.ToUpper() == "PIC")
        {
          switch(CurrentFirmware.SoftwareNumber)
          {
              case 136:
                  DeviceType = ULDeviceType.CV17;
                  break;
              case 135:
              case 150:
                  DeviceType = ULDeviceType.CV72;
                  break;
          }
        }
	  }
    #endregion Hardware related DataMembers

    #region IP-device related datamembers

    /// <summary>
    /// Also settable directly; a later CurrentFirmware assignment with a matching PIC software
    /// number overwrites it.
    /// </summary>
    [DataMember]
    public ULDeviceType DeviceType                                         { get; set; }
    [DataMember]
    public string ServerName                                               { get; set; }

    /// <summary>
    /// Address members are raw byte arrays with no length fixed here, and stay null until assigned.
    /// </summary>
    [DataMember]
    public byte[] MACAddress                                               { get; set; }
    [DataMember]
    public byte[] IPAddress                                                { get; set; }
    [DataMember]
    public byte[] Gateway                                                  { get; set; }
    [DataMember]
    public byte[] SubnetMask                                               { get; set; }
    [DataMember]
    public UInt16 Port                                                     { get; set; }
    
    [DataMember]
    public string RegisteredDnsName                                        { get; set; }
    [DataMember]
    public string Hostname                                                 { get; set; }
    [DataMember]
    public string DomainName                                               { get; set; }
    [DataMember]
    public string RegistrationAddress                                      { get; set; }
    [DataMember]
    public Syvoto.UniLock.Common.Types.DataContracts.Enums.DNSRegistrationCode RegisteredDNSStatus { get; set; }

    /// <summary>
    /// The four IP and DNS mode flags are independent booleans; nothing here keeps DynamicIp and
    /// StaticIp, or DynamicDns and StaticDns, mutually exclusive.
    /// </summary>
    [DataMember]
    public bool DynamicIp                                                  { get; set; }
    [DataMember]
    public bool StaticIp                                                   { get; set; }
    [DataMember]
    public bool DynamicDns                                                 { get; set; }
    [DataMember]
    public bool StaticDns                                                  { get; set; }
    [DataMember]
    public string DnsServerAddress                                         { get; set; }

    [DataMember]
    public ushort PingTimeMS                                               { get; set; }
    #endregion IP-device related datamembers

    #region Encryption related DataMembers
    /// <summary>
    /// The Encryption Status of the Access Code.
    /// </summary>
    [DataMember]
    public EncryptionStatusValue AccessCodeStatus                 { get; set; }
    /// <summary>
    /// The Encryption Status of the Device.
    /// </summary>
    [DataMember]
    public EncryptionStatusValue EncryptionStatus                 { get; set; }
    #endregion Encryption related DataMembers

    #region Communication related DataMembers
    [DataMember]
    public DataCounters DataCounters                              { get; set; }
    #endregion Communication related DataMembers

    #region Firmware related DataMembers
    [DataMember]
    public FirmwareUpdateState FirmwareFromDevice { get; set; }
    [DataMember]
    public uint FirmwareUpdateOffsetAddress       { get; set; }

    [DataMember]
    public bool QuickFirmwareUploadInProgress { get; set; }
    #endregion Firmware related DataMembers
  }
}
