/*
 * Exposes a read-only integer index for an object.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
  public interface IObjectIndex
  {
    int Index { get; }
  }
}
