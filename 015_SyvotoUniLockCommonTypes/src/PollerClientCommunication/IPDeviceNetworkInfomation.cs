/*
 * Holds the network, software and firmware-update details of one IP device. The poller result is
 * loaded through CopyFrom(IPollerObjectIPDeviceInfo), and instances are copied into each other
 * through CopyFrom(IPDeviceNetworkInfomation). Firmware upload progress is merged in separately
 * through SetFirmwareUpdateState. Addresses, port and MAC are kept in internal serialized members,
 * and the public string properties render them, returning an empty string when a member still
 * holds its unset value.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Text;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
  [KnownType(typeof(IPDeviceNetworkInfomation))]
  [KnownType(typeof(ULSoftwareVersion))]
  public class IPDeviceNetworkInfomation : ICopyable<IPDeviceNetworkInfomation>, IIPDeviceNetworkInfomation
  {
    public IPDeviceNetworkInfomation()
    {
      IPAddressInternal = IPAddress.None;
      GatewayInternal = IPAddress.None;
      SubnetMaskInternal = IPAddress.None;
      IPPortInternal = 0;
      Software = ULSoftwareVersion.None;
      LastUpdate = DateTime.MinValue;
      Uptime = TimeSpan.MinValue;
      DeviceTime = DateTime.MinValue;
      // The chained assignment sets all six strings to empty. ProcessorID is not in the chain, so
      // it stays null until a poller result arrives.
      Servername = Hostname = Domain = RegisteredAddress = RegisteredDnsName = DnsAddress = string.Empty;
      // All four address-mode flags start false and are only set by one of the CopyFrom overloads.
      StaticIP = DynamicIP = StaticDNS = DynamicDNS = false;
    }

    [DataMember]
    public string Servername { get; set; }

    [DataMember]
    public DateTime DeviceTime { get; set; }

    [DataMember]
    public ULSoftwareVersion Software { get; set; }

    [DataMember]
    public string ProcessorID { get; set; }

    [DataMember]
    public DateTime LastUpdate { get; set; }

    [DataMember]
    public TimeSpan Uptime { get; set; }

    [DataMember]
    public string Hostname { get; set; }

    [DataMember]
    public string Domain { get; set; }

    [DataMember]
    public string RegisteredAddress { get; set; }

    [DataMember]
    public DNSRegistrationCode DNSRegistrationStatus { get; set; }

    [DataMember]
    public string RegisteredDnsName { get; set; }

    [DataMember]
    public bool StaticIP { get; set; }

    [DataMember]
    public bool DynamicIP { get; set; }

    [DataMember]
    public bool StaticDNS { get; set; }

    [DataMember]
    public bool DynamicDNS { get; set; }

    [DataMember]
    public string DnsAddress { get; set; }

    [DataMember]
    public SoftwareUpdateNumber FirmwareUpdateStatus { get; set; }

    [DataMember]
    public byte SoftwareUpdatePercentage { get; set; }

    [DataMember]
    public DateTime NewSoftwareRevision { get; set; }

    //this is basically an internal property that will be sent as a copy from the polling server and since it's a simple bool sent across it will be ok to
    //not flag it as a datamember ... 
    public bool QuickFirmwareUploadInProgress { get; set; }

    /// <summary>
    /// Raw MAC bytes are serialized, and the MAC getter formats them for display.
    /// </summary>
    [DataMember]
    internal byte[] MACAddressInternal { get; set; }

    [DataMember]
    internal IPAddress IPAddressInternal { get; set; }

    [DataMember]
    internal uint IPPortInternal { get; set; }

    [DataMember]
    internal IPAddress GatewayInternal { get; set; }

    [DataMember]
    internal IPAddress SubnetMaskInternal { get; set; }

    public string IP
    {
      get{
        // Object.Equals compares the addresses by value through IPAddress.Equals, not by
        // reference.
        if (!Object.Equals(IPAddressInternal, IPAddress.None))
          return IPAddressInternal.ToString();
        return string.Empty;
      }
    }

    public string Port
    {
      get
      {
        // A port of 0 is treated as not set and renders as an empty string.
        if (IPPortInternal != 0)
          return IPPortInternal.ToString();
        return string.Empty;
      }
    }

    public string Gateway
    {
      get
      {
        if (!Object.Equals(GatewayInternal, IPAddress.None))
          return GatewayInternal.ToString();
        return string.Empty;
      }
    }

    public string SubnetMask
    {
      get
      {
        if (!Object.Equals(SubnetMaskInternal, IPAddress.None))
          return SubnetMaskInternal.ToString();
        return string.Empty;
      }
    }

    public string MAC
    {
      get
      {
        StringBuilder result = new StringBuilder();

        // A MAC that has not been received yet renders as an empty string rather than throwing.
        if (MACAddressInternal == null)
          return result.ToString();

        for (int i = 0; i < MACAddressInternal.Length; i++)
        {
          // Each byte becomes two lowercase hex digits with no separator, so the bytes 0x00, 0x1A,
          // 0xFF give "001aff".
          result.AppendFormat("{0:x2}", MACAddressInternal[i]);
        }

        return result.ToString();
      }
    }

    /// <summary>
    /// Prefer to use when copying between DeviceInformation instances
    /// </summary>
    /// <param name="source"></param>
    public virtual void CopyFrom(IPDeviceNetworkInfomation source)
    {
      // The IPAddress objects are assigned by reference, so both instances share them. The
      // firmware fields (FirmwareUpdateStatus, SoftwareUpdatePercentage, NewSoftwareRevision,
      // QuickFirmwareUploadInProgress) are not copied here.
      Uptime = source.Uptime;
      IPPortInternal = source.IPPortInternal;
      IPAddressInternal = source.IPAddressInternal;
      GatewayInternal = source.GatewayInternal;
      SubnetMaskInternal = source.SubnetMaskInternal;
      IPAddressInternal = source.IPAddressInternal;

      // The MAC array is copied byte by byte so that the two instances do not share one array.
      // When the source has no MAC, this instance keeps its current array.
      if (source.MACAddressInternal != null)
      {
        MACAddressInternal = new byte[source.MACAddressInternal.Length];

        for (int i = 0; i < source.MACAddressInternal.Length; i++)
        {
          MACAddressInternal[i] = source.MACAddressInternal[i];
        }
      }

      Servername = source.Servername;
      DeviceTime = source.DeviceTime;
      Software = source.Software;
      ProcessorID = source.ProcessorID;
      LastUpdate = source.LastUpdate;

      Hostname = source.Hostname;
      Domain = source.Domain;
      RegisteredAddress = source.RegisteredAddress;
      RegisteredDnsName = source.RegisteredDnsName;
      DNSRegistrationStatus = source.DNSRegistrationStatus;
      DynamicIP = source.DynamicIP;
      StaticIP = source.StaticIP;
      DynamicDNS = source.DynamicDNS;
      StaticDNS = source.StaticDNS;
      DnsAddress = source.DnsAddress;
    }

    /// <summary>
    /// Copy from a poller information class
    /// </summary>
    /// <param name="source"></param>
    public virtual void CopyFrom(IPollerObjectIPDeviceInfo source)
    {
      // New IPAddress objects are built from the poller's raw address values.
      GatewayInternal = new IPAddress(source.Gateway);
      SubnetMaskInternal = new IPAddress(source.SubnetMask);
      IPAddressInternal = new IPAddress(source.IPAddress);
      IPPortInternal = source.Port;
      // Unlike the other CopyFrom overload, this one takes the poller's MAC array by reference
      // without copying it.
      MACAddressInternal = source.MACAddress;
      // The device clock arrives as a tick count and is turned directly into a DateTime.
      DeviceTime = new DateTime(source.DeviceTimeTicks);
      ProcessorID = source.ProcessorID.ToString();
      // For a device type other than CV72 or CV17, GetSoftWareVersion throws. In that case the
      // fields assigned above are already changed and the ones below are not.
      Software = GetSoftWareVersion(source.DeviceType, source.CurrentFirmware, source.SoftwareVersion);

      Servername = source.ServerName;

      // LastUpdate records when this client received the data, in local time, not the device's
      // clock.
      LastUpdate = DateTime.Now;

      Hostname = source.Hostname;
      Domain = source.DomainName;

      RegisteredAddress = source.RegistrationAddress;
      RegisteredDnsName = source.RegisteredDnsName;
      DNSRegistrationStatus = source.RegisteredDNSStatus;

      DynamicIP = source.DynamicIp;
      StaticIP = source.StaticIp;
      DynamicDNS = source.DynamicDns;
      StaticDNS = source.StaticDns;

      DnsAddress = source.DnsServerAddress;

      // Uptime arrives in seconds, so a value of 3600 gives a TimeSpan of one hour.
      Uptime = TimeSpan.FromSeconds(Convert.ToDouble(source.Uptime));
    }

    /// <summary>
    /// Update with new status information regarding a firmware update
    /// </summary>
    /// <param name="newState"></param>
    public virtual void SetFirmwareUpdateState(FirmwareUpdateState newState)
    {
      // A null state is ignored, so nothing changes until an upload state exists.
      if (newState != null)
      {
        QuickFirmwareUploadInProgress = newState.QuickFirmwareUpdateInProgress;
        SoftwareUpdatePercentage = newState.PercentageCompleted;

        // Only InstallingFirmware, or a missing FullSoftware (which sets FileNotFound), overwrite
        // FirmwareUpdateStatus. Every other status number leaves the value the caller set
        // beforehand.
        if (newState.StatusNumber == SoftwareUpdateNumber.InstallingFirmware)
          FirmwareUpdateStatus = SoftwareUpdateNumber.InstallingFirmware;

        if (newState.FullSoftware != null)
        {
          // A revision of DateTime.MinValue keeps the previously known new revision instead of
          // clearing it.
          if (newState.FullSoftware.Revision.AsDatetime != DateTime.MinValue)
            NewSoftwareRevision = newState.FullSoftware.Revision.AsDatetime;
        }
        else 
        {
          NewSoftwareRevision = DateTime.MinValue;
          FirmwareUpdateStatus = SoftwareUpdateNumber.FileNotFound;
        }
      }
    }

    protected string FormatMsInSeconds(uint value)
    {
      // The value is divided by 1000 as a decimal to convert milliseconds to seconds. It is
      // formatted with one decimal place and the invariant culture, so 2000 gives "2.0" in any
      // locale.
      decimal seconds = Convert.ToDecimal(value) / new decimal(1000);
      return string.Format(CultureInfo.InvariantCulture, "{0:0.0}", seconds);
    }

    /// <summary>
    /// Returns the softwareinformation corresponding to the passed devicetype
    /// </summary>
    /// <param name="deviceType"></param>
    /// <param name="currentSoftware"></param>
    /// <param name="softwareVersion"></param>
    /// <returns></returns>
    private ULSoftwareVersion GetSoftWareVersion(ULDeviceType deviceType, IFullSoftware currentSoftware, UInt16 softwareVersion)
    {
      // The device type picks the factory. CV17 versions are built without the software type that
      // CV72 uses.
      switch (deviceType)
      {
        case ULDeviceType.CV72:
          return ULSoftwareVersion.CreateForCV72(currentSoftware.SoftwareType, currentSoftware.SoftwareNumber, softwareVersion, currentSoftware.Revision.AsDatetime);
        case ULDeviceType.CV17:
          return ULSoftwareVersion.CreateForCV17(currentSoftware.SoftwareNumber, softwareVersion, currentSoftware.Revision.AsDatetime);
        default:
          throw new ArgumentException("Unknown software version type");
      }
    }
  }
}
