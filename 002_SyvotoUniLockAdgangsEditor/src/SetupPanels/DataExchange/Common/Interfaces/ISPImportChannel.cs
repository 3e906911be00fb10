/*
 * Import channel panel: an exchange channel with an import channel type and read-only population.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces
{
    public interface ISPImportChannel : ISPExchangeChannel, ISetupPanelPopulateReadOnly
    {
        ImportChannelType ChannelType { get; }
    }
}
