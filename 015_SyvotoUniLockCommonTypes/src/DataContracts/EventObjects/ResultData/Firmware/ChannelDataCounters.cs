/*
 * Groups the sent, received and error counters of one communication channel into a serializable
 * contract that can be copied in place. The constructor creates all three counter objects, so
 * CopyFrom has objects to copy into on a new instance.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Interfaces;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware
{
  [DataContract (Namespace=ConstNamespaces.CommonV1)]
  public class ChannelDataCounters
    : ICopyable<ChannelDataCounters>
  {
    #region Constructor(s)
    public ChannelDataCounters()
    {
      Sent        = new DataCounterUnit();
      Received    = new DataCounterUnit();
      Errors      = new DataCounter();
    }
    #endregion Constructor(s)

    #region DataMembers
    [DataMember]
    public DataCounterUnit Sent                               { get; set; }
    [DataMember]
    public DataCounterUnit Received                           { get; set; }
    [DataMember]
    public DataCounter Errors                                 { get; set; }
    #endregion DataMembers
    
    #region Public methods
    public void CopyFrom(ChannelDataCounters source)
    {
      // A null source leaves every counter unchanged; otherwise each counter copies from its
      // counterpart, so the existing objects are updated rather than replaced.
      if(source != null)
      {
        Sent.CopyFrom(source.Sent);
        Received.CopyFrom(source.Received);
        Errors.CopyFrom(source.Errors);
      }
    }
    #endregion Public methods
  }
}
