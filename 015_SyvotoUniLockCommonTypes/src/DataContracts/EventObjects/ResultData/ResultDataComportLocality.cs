/*
 * Serializable poller result that ties a COM port number to a locality object by its OID and
 * parent OID. Being a struct, it is copied on assignment and its members default to zero.
 */
using System.Runtime.Serialization;
using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  /// <summary>
  /// Results of polling operation. Contains ComPort OID, ParentOID and ComPort
  /// </summary>
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public struct ResultDataComportLocality
    : IPollerObjectEventData, IPollerEventDataContainer
  {
    #region DataMembers

    [DataMember]
    public long OID                         { get; set; }
    [DataMember]
    public long ParentOID                   { get; set; }
    [DataMember]
    public UInt16 COMPort                   { get; set; }
    #endregion DataMembers
  }
}
