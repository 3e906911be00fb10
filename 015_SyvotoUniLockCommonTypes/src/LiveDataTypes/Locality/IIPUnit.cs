/*
 * Exposes a unit's remote IP endpoint, read-only.
 */
using System.Net;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
   public interface IIPUnit
   {
      IPEndPoint RemoteEndPoint { get; }
   }
}
