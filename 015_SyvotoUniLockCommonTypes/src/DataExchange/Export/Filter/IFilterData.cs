namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Filter
{
    /// <summary>
    /// Marks the driver setup data an export filter holds; users cast it back to the setup
    /// interface they need.
    /// </summary>
    public interface IFilterData
    {
    }
}
