using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    /// <summary>
    /// Updates the sub lists of the current booking resource.
    /// </summary>
    public interface IWinkasResourceUpdater : IObjectInfoHierarchicUpdater<uint, string>
    {
    }
}
