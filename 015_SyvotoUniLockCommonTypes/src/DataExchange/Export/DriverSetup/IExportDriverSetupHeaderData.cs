using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    /// <summary>
    /// The filter that decides whether an export writes the header (master data) part.
    /// </summary>
    public interface IExportDriverSetupHeaderData : IFilterData
    {
    }
}
