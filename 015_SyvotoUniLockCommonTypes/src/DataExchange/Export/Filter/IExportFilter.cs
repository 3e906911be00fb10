namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Filter
{
    /// <summary>
    /// UseFilter applies the filter data; ShowAll and HideAll skip it.
    /// </summary>
    public enum ExportFilterSettings
    {
        ShowAll,
        UseFilter,
        HideAll
    }

    public interface IExportFilter
    {
        ExportFilterSettings FilterUse { get; set; }

        IFilterData Data { get; }
    }
}
