using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    /// <summary>
    /// Sorted container of the selected booking resources.
    /// </summary>
    public interface IWinkasResourceContainer : IObjectContainerSort<uint, string>
    {
    }
}
