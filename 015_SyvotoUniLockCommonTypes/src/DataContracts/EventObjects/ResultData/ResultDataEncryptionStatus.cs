/*
 * Poller result reporting, for the object identified by OID and ParentOID, the encryption status
 * of the device and of its access code. Both statuses start as EncryptionStatusValue.Unknown,
 * while OID and ParentOID keep their default of 0 until assigned.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ResultDataEncryptionStatus
    : IPollerObjectEventData, IPollerEventDataContainer, IEncryptionStatus
  {
    #region Constructor(s)
    public ResultDataEncryptionStatus()
    {
      EncryptionStatus = EncryptionStatusValue.Unknown;
      AccessCodeStatus = EncryptionStatusValue.Unknown;
    }
    #endregion Constructor(s)

    #region General DataMembers
    [DataMember]
    public long OID                                 { get; set; }
    [DataMember]
    public long ParentOID                           { get; set; }
    #endregion General DataMembers

    #region Encryption related DataMembers
    /// <summary>
    /// The Encryption Status of the Device.
    /// </summary>
    [DataMember]
    public EncryptionStatusValue EncryptionStatus   { get; set; }
    /// <summary>
    /// The Encryption Status of the AccessCode.
    /// </summary>
    [DataMember]
    public EncryptionStatusValue AccessCodeStatus   { get; set; }
    #endregion Encryption related DataMembers
  }
}
