/*
 * Two export filter data contracts. One holds selected person group ids as longs, with flags for
 * exporting the selection or all groups. The other holds flags for exporting validity periods and
 * direct access rights.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupPersonGroups : IFilterData
    {
        List<long> SelectedPersonGroups { get; set; }

        bool ExportSelectedPersonGroups { get; set; }
        bool ExportAllPersonGroups { get; set; }
    }

    public interface IExportDriverSetupAccessRights : IFilterData
    {
        bool ExportValidityPeriods { get; set; }
        bool ExportDirectAccessRights { get; set; }
    }
}
