using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Serialized over WCF, so renaming or reordering members changes what peers receive.
  /// </summary>
  [DataContract(Namespace = ServiceNamespace.DataContractUri)]
  public enum ULDeviceType
  {
    [EnumMember]
    LS10 = 0,

    [EnumMember]
    CV72,

    [EnumMember]
    CV12,

    [EnumMember]
    CV17,

    [EnumMember]
    CV61,

    [EnumMember]
    None,

    /// <summary>
    /// Appended after None, so None does not hold the last value.
    /// </summary>
    [EnumMember]
    LS10IP,
    // Values that callers use and the list above lacks.
    CU72 = CV72,
    ULControlPointAndInterface = LS10,
    UNDEFINED = None,
    [EnumMember]
    UniLockCP16V1 = 11,
    V2_IPUnit = CV17,
    // Other spellings that callers use for the members above: the Web API device type mapper maps
    // these to and from the Web API's LS10, CV72, CV12, CV17, CV61 and LS10IP.
    Unilock_Server = LS10,
    Unilock_CV_Device_Dot_Matrics = CV72,
    Unilock_CV_Device_Small_7_Segment = CV12,
    Unilock_CV_Device_7_Segment = CV17,
    Unilock_CV_Device_EmbededServer = CV61,
    LS10_LINUX_IP = LS10IP,
  }
}
