/*
 * A settable long OID, unlike the read-only one in IUniLockObject.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
  public interface IObjectId
  {
    long OID { get; set; }
  }
}
