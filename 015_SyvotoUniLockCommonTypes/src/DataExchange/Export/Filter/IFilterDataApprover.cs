/*
 * Filter data that approves or rejects a value. Because it is contravariant, an approver of a base
 * type also serves for a derived type.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Filter
{
    public interface IFilterDataApprover<in TDataType> : IFilterData
    {
        bool IsApproved(TDataType data);
    }
}
