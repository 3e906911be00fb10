/*
 * Adds no members to IExchangeDriverInfo; ExportDriverInfo, and therefore all its subclasses,
 * implement it.
 */
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export.DriverInfo
{
    public interface IExportDriverInfo : IExchangeDriverInfo
    {
    }
}
