/*
 * An object identified by a read-only long OID.
 */
namespace Syvoto.UniLock.Common.Types
{
  public interface IUniLockObject
  {
    long OID { get; }
  }
}
