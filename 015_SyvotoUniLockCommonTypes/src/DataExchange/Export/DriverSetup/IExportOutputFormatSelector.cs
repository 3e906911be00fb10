/*
 * Exposes a settable ExportOutputFormats value, marked as a data member.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportOutputFormatSelector
    {
        [DataMember]
        ExportOutputFormats OutputFormat { get; set; }
    }
}
