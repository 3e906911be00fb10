namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
  /// <summary>
  /// Common root of the database contracts (db*) and the domain objects (Dom*), so editors and
  /// lists can hold either.
  /// </summary>
  public interface IBaseType
  {
  }
}
