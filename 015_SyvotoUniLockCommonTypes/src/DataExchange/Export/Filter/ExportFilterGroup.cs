/*
 * Holds a list of export filters that can grow through the constructor or Add, and finds one
 * filter by its filter-data type.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Filter
{
    public class ExportFilterGroup
    {
        protected readonly List<IExportFilter> m_Filters;

        public ExportFilterGroup(params IExportFilter[] filters)
        {
            m_Filters = new List<IExportFilter>();
            m_Filters.AddRange(filters);
        }
        public IEnumerable<IExportFilter> Filters
        {
            get { return m_Filters; }
        }

        /// <summary>
        /// Matches the exact runtime type ExportFilter&lt;TFilterData&gt;, so derived filter types
        /// are not found. It gives null when no filter matches, and SingleOrDefault throws
        /// InvalidOperationException when more than one does. Each filter's type is logged through
        /// DebugInfo before the search.
        /// </summary>
        public ExportFilter<TFilterData> GetFilter<TFilterData>() where TFilterData : IFilterData
        {
            foreach (var item in m_Filters)
            {
                DebugInfo.AddMethodInfo($"Filter type: {item.GetType().ToString()}");
            }

            return Filters.Where(filter => filter.GetType() == typeof(ExportFilter<TFilterData>)).SingleOrDefault() as ExportFilter<TFilterData>;
        }

        public void Add(IExportFilter filter)
        {
            m_Filters.Add(filter);
        }

    }
}
