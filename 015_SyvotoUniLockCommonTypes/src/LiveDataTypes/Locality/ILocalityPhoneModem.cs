/*
 * Exposes a locality's DialNumber as a read-only string.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
   public interface ILocalityPhoneModem
   {
      string DialNumber { get; }
   }
}
