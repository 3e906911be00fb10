/*
 * An export driver setup adds a read-only channel type and a settable output format. Its Clone
 * returns the base setup interface, so callers holding that result must cast it back to reach the
 * export members.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetup : IExchangeDriverSetup, IExchangeDriverSetupConvertItems
    {
        [DataMember]
        ExportChannelType ChannelType { get; }

        [DataMember]
        ExportOutputFormats OutputFormat { get; set; }

        IExchangeDriverSetup Clone();
    }
}
