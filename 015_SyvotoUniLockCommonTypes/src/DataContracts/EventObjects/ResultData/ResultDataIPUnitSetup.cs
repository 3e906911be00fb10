/*
 * Poller result with the connection settings of an IP unit held as text: host name, address and
 * port are strings that start empty, while the access-code and encryption-key statuses start as
 * EncryptionStatusValue.Unknown.
 */
using System.Net;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  /// <summary>
  /// Results of polling operation. Contains IPParameters
  /// </summary>
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ResultDataIPUnitSetup
    : IPollerObjectEventData, IPollerEventDataContainer
  {
    #region Constructor
    public ResultDataIPUnitSetup()
    {
      // OID and ParentOID are not set here and stay 0.
      IPHostname        = string.Empty;
		  IPAddress         = string.Empty;;
		  IPPort            = string.Empty;
		  AccessCodeStatus  = EncryptionStatusValue.Unknown;
      EncryptionKeyStatus                                                  = EncryptionStatusValue.Unknown;
    }
    #endregion Constructor

    #region General DataMembers
    [DataMember]
    public long OID                                                       { get; set; }
    [DataMember]
    public long ParentOID                                                 { get; set; }
    #endregion General DataMembers

    #region Connection related DataMembers
    [DataMember]
    public string IPHostname;
  	/// <summary>
  	/// These three are public fields rather than properties, unlike OID and ParentOID, and are
  	/// still serialized because each carries DataMember.
  	/// </summary>
  	[DataMember]
    public string IPAddress;
  	[DataMember]
    public string IPPort;
    #endregion Connection related DataMembers

    #region Device related DataMembers
    /// <summary>
    /// The Encryption Status of the Access Code.
    /// </summary>
    [DataMember]
    public EncryptionStatusValue AccessCodeStatus         { get; set; }
    [DataMember]
    public EncryptionStatusValue EncryptionKeyStatus      { get; set; }

    #endregion Device related DataMembers
  }
}
