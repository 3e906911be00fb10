/*
 * Read-only view of one comparison term: the attribute name, its operator and the value that
 * CompareFilter formats.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering
{
    public interface ICompareFilter : IAdFilter
    {
        string PropertyName { get; }
        CompareFilter.Operator CompareOperator { get; }
        Object PropertyValue { get; }

    }
}
