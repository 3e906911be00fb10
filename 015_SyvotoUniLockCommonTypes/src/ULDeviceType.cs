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
    [EnumMember]
    CU72 = 7,
    [EnumMember]
    LS10_LINUX_IP = 8,
    [EnumMember]
    ULControlPointAndInterface = 9,
    UNDEFINED = None,
    [EnumMember]
    UniLockCP16V1 = 11,
    [EnumMember]
    Unilock_CV_Device_7_Segment = 12,
    [EnumMember]
    Unilock_CV_Device_Dot_Matrics = 13,
    [EnumMember]
    Unilock_CV_Device_EmbededServer = 14,
    [EnumMember]
    Unilock_CV_Device_Small_7_Segment = 15,
    [EnumMember]
    Unilock_Server = 16,
    [EnumMember]
    V2_IPUnit = 17,
  }
}
