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
        // Other spellings that callers use for the members above.
        All = ShowAll,
        AllData = ShowAll,
        AllSettings = UseFilter,
        ApplyToEverything = ShowAll,
        Disabled = ShowAll,
        NoData = HideAll,
        NoFilterSelected = ShowAll,
        OnlyFilteredData = UseFilter,
        SelectedData = UseFilter,
        UseDscMasterdata = UseFilter,
        NoxUserProfiles = UseFilter,
        // Values that callers use and the list above lacks.
        ApplyToLocks = UseFilter,
        CaseInsensistive = 8,
        NoFilter = 11,
        OnlyUse = 14,
    }

    public interface IExportFilter
    {
        ExportFilterSettings FilterUse { get; set; }

        IFilterData Data { get; }
    }
}
