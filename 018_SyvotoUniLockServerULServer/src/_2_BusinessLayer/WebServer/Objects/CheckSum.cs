/*
 * Turns a poller checksum into three strings for web responses: a status flag plus the
 * control-point and PC checksums as hexadecimal text. The constructor taking a checksum and the
 * Update method fill the same fields.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
  [DataContract( Name = "CheckSum", Namespace = "" )]
  public class CheckSum
  {
    public CheckSum( PLChecksum checkSumValue )
    {
      Update( checkSumValue );
    }

    /// <summary>
    /// Parameterless constructor to suppress DataMemberCollisionDetector exception
    /// </summary>
    public CheckSum()
    {
      State = string.Empty;
      Door = string.Empty;
      PC = string.Empty;                
    }

    [DataMember( Name = "State", Order = 1 )]
    public string State { get; set; }

    /// <summary>
    /// The Door property is serialized under the element name "Value", not "Door".
    /// </summary>
    [DataMember( Name = "Value", Order = 2 )]
    public string Door { get; set; }

    [DataMember( Name = "PCValue", Order = 3 )]
    public string PC { get; set; }

    public void Update( PLChecksum checkSumValue )
    {
      // Any status other than ChecksumStatus.OK becomes "0".
      State = checkSumValue.Status == ChecksumStatus.OK ? "1" : "0";
      // "X2" gives uppercase hex with at least two digits, so a checksum of 10 becomes "0A" and
      // larger values keep all their digits.
      Door = checkSumValue.ChecksumControlPoint.ToString( "X2" );
      PC = checkSumValue.ChecksumPC.ToString( "X2" );
    }
  }
}
