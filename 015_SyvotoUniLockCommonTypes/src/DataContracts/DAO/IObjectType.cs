/*
 * Adds a UniLockObjectType to IBaseType for objects that report their kind.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
  public interface IObjectType : IBaseType
  {
    UniLockObjectType ObjectType { get; }
  }
}
