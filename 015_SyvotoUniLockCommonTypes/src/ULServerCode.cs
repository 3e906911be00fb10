/*
 * Flags server codes. 0x81 and 0x82 share bit 0x80, so a bitwise AND test for one also matches the
 * other.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Syvoto.UniLock.Common.Types
{
  [Flags]
  [DataContract(Namespace = ServiceNamespace.DataContractUri)]
  public enum ULServerCode
  {
    [EnumMember]
    None = 0x0000,
    [EnumMember]
    IsDatabaseConfigured = 0x0081,
    [EnumMember]
    ChangeHardwarePollingState = 0x0082,    
  }
}
