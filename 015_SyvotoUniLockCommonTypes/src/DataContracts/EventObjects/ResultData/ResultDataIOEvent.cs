using System.Runtime.Serialization;
using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
  /// <summary>
  /// Class holding the In/Out port values for CV12 controlpoint.
  /// </summary>
  [DataContract(Namespace = ConstNamespaces.CommonV1)]
  public class ResultDataIOEvent
    : IPollerEventDataContainer
  {
    #region Constructor(s)
    public ResultDataIOEvent()
    {
      ControlPointOid     = 0;
      Input               = 0;
      Output              = 0;
    }

    public ResultDataIOEvent(long controlPointOid, byte input, byte output)
     : this()
    {
      ControlPointOid = controlPointOid;
      Input           = input;
      Output          = output;
    }
    #endregion Constructor(s)

    #region DataMembers
    /// <summary>
    /// The controlpoint OID that this event belongs to.
    /// </summary>
    [DataMember]
    public long ControlPointOid { get; set; }

    /// <summary>
    /// An octet (byte) where each bit is an INPUT port value.
    /// </summary>
    [DataMember]
    public byte Input { get; set; }

    /// <summary>
    /// An octet (byte) where each bit is an OUTPUT port value.
    /// </summary>
    [DataMember]
    public byte Output { get; set; }
    #endregion DataMembers

    #region Public methods
    /// <summary>
    /// Checks if a particular input port is high. 
    /// If input parameter is out of range, it will always return false.
    /// </summary>
    /// <param name="inputNumber">The input port number. 1..8</param>
    /// <returns>Boolean signaling the state of the requested input port.</returns>
    public bool InputIsHigh(byte inputNumber)
    {
      // Ports are numbered from 1, so port 3 tests bit 2 (mask 0x04). Numbers 0 and 9 and above
      // return false rather than shifting out of the byte.
      if( (inputNumber >= 1) &&
          (inputNumber <= 8) &&
          ((Input & (byte)(1 << (inputNumber-1)))!= 0) )
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Checks if a particular output port is high. 
    /// If output parameter is out of range, it will always return false.
    /// </summary>
    /// <param name="outputNumber">The output port number. 1..8</param>
    /// <returns>Boolean signaling the state of the requested output port.</returns>
    public bool OutputIsHigh(byte outputNumber)
    {
      // Uses the same 1-based mapping as InputIsHigh: output 8 tests bit 7 (mask 0x80), and values
      // outside 1..8 return false.
      if( (outputNumber >= 1) &&
          (outputNumber <= 8) &&
          ((Output & (byte)(1 << (outputNumber-1)))!= 0) )
      {
        return true;
      }

      return false;
    }
    #endregion Public methods
  }
}
