/*
 * Export channel panel: an exchange channel with a read-only channel type, which also receives the
 * result of an export driver test.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Export;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces
{
    public interface ISPExportChannel : ISPExchangeChannel
    {
        ExportChannelType ChannelType { get; }
        
        void OnExportTestResult(ExportDriverTestResult testResult);
    }
}
