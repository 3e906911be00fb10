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
    LS10IP
  }
}
