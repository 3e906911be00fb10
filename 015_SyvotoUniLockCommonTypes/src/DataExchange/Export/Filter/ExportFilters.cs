/*
 * Holds a list of export filters and finds one of them by its exact closed generic type.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Filter
{
    public class ExportFilters
    {
        public ExportFilters(params IExportFilter[] filters)
        {
            FilterList = new List<IExportFilter>();
            // Passing an explicit null instead of filters makes AddRange throw
            // ArgumentNullException, while passing no arguments gives an empty list.
            FilterList.AddRange(filters);
        }


        public IEnumerable<IExportFilter> Filters
        {
            get { return FilterList; }
        }

        protected List<IExportFilter> FilterList { get; private set; }


        public ExportFilter<TFilterData> GetFilter<TFilterData>() where TFilterData : IFilterData
        {
            foreach (IExportFilter item in FilterList)
            {
                DebugInfo.AddMethodInfo($"Filter type: {item.GetType()}", true, 0);
            }
            // Matches only the exact type ExportFilter<TFilterData>, so a subclass is not found.
            // Returns null when no filter matches, and SingleOrDefault throws when two do, which
            // Add allows.
            return Filters.Where(filter => filter.GetType() == typeof (ExportFilter<TFilterData>)).SingleOrDefault() as ExportFilter<TFilterData>;
        }

        public void Add(IExportFilter filter)
        {
            FilterList.Add(filter);
        }
    }
}
