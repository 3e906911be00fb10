/*
 * Empty door-status data contract on SerializableObject; its Init override leaves nothing to set
 * up.
 */
using Syvoto.SharedLibrary.WCF;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
  public class PLDoorStatus : SerializableObject
  {
    protected override void Init()
    {}
  }
}
