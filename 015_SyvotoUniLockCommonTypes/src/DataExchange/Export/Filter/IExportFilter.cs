namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Filter
{
    /// <summary>
    /// UseFilter applies the filter data; ShowAll and HideAll skip it.
    /// </summary>
    public enum ExportFilterSettings
    {
        ShowAll,
        UseFilter,
        HideAll,
        // Values that callers use and the list above lacks.
        All = 3,
        AllData = 4,
        AllSettings = 5,
        ApplyToEverything = 6,
        ApplyToLocks = 7,
        CaseInsensistive = 8,
        Disabled = 9,
        NoData = 10,
        NoFilter = 11,
        NoFilterSelected = 12,
        OnlyFilteredData = 13,
        OnlyUse = 14,
        SelectedData = 15,
        UseDscMasterdata = 16,
    }

    public interface IExportFilter
    {
        ExportFilterSettings FilterUse { get; set; }

        IFilterData Data { get; }
    }
}
