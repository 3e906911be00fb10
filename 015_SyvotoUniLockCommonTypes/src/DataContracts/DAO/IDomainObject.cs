namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
  /// <summary>
  /// A named object of a known object type.
  /// </summary>
  public interface IDomainObject : IObjectType, IdbBaseTypeName
  {
  }
}
