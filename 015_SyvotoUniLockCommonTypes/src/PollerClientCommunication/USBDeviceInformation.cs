/*
 * Holds a USB device's software version, processor ID, last update time and uptime, and CopyFrom
 * overwrites all four from another instance.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Interfaces;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
  [KnownType(typeof (USBDeviceInformation))]
  public class USBDeviceInformation : ICopyable<USBDeviceInformation>
  {
    public USBDeviceInformation()
    {
      // LastUpdate and Uptime start at their types' minimum values and Software at
      // ULSoftwareVersion.None until a polling result fills them.
      Software = ULSoftwareVersion.None;
      LastUpdate = DateTime.MinValue;
      Uptime = TimeSpan.MinValue;
    }

    [DataMember]
    public ULSoftwareVersion Software { get; set; }

    [DataMember]
    public string ProcessorID { get; set; }

    [DataMember]
    public DateTime LastUpdate { get; set; }

    [DataMember]
    public TimeSpan Uptime { get; set; }

    /// <summary>
    /// source must not be null.
    /// </summary>
    public virtual void CopyFrom(USBDeviceInformation source)
    {
      Uptime = source.Uptime;
      Software = source.Software;
      ProcessorID = source.ProcessorID;
      LastUpdate = source.LastUpdate;
    }
  }
}
