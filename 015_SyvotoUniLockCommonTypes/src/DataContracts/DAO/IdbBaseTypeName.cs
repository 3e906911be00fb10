/*
 * Exposes a readable and writable object name for the types that carry one.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    public interface IdbBaseTypeName
    {
        #region Properties

        string ObjectName { get; set; }

        #endregion Properties
    }
}
