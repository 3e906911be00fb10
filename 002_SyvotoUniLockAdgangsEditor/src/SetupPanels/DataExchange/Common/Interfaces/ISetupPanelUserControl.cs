using Syvoto.UniLock.AdgangsEditor.Controls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces
{
    /// <summary>
    /// Child panel of an exchange channel: populated from and persisted to the channel's driver setup,
    /// enabled, cleared and closed together with the channel.
    /// </summary>
    public interface ISetupPanelUserControl : ISPExchangeViewPopulate, ISetupPanelControlsEnabling, IViewClear, IViewClosing
    {
    }
}
