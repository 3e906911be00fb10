/*
 * Read-only view of a grouping term: its And, Or or Not operator and the child filters it
 * combines.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering
{
    public interface ILogicFilter : IAdFilter
    {
        LogicFilter.Operator LogicOperator { get; }
        IEnumerable<IAdFilter> FilterList { get; }

    }
}
