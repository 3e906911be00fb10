/*
 * Pairs one filter's settings with its data behind the IExportFilter interface, which
 * ExportFilters stores and searches.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Filter
{
    public class ExportFilter<TFilterData> : IExportFilter where TFilterData : IFilterData
    {
        public ExportFilter(ExportFilterSettings filterUse, TFilterData filterData)
        {
            FilterUse = filterUse;
            Data = filterData;
        }


        #region IExportFilter Members

        public ExportFilterSettings FilterUse { get; set; }
        /// <summary>
        /// Typed as IFilterData, so the setter accepts data of a type other than TFilterData.
        /// </summary>
        public IFilterData Data { get; set; }

        #endregion
    }
}
