/*
 * Exposes a unit's read-only ISecurity object from the shared protocol V2 crypto library.
 */
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
   public interface IUnitWithSecurity
   {
      ISecurity Security { get; }
   }
}
