using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    /// <summary>
    /// Selector model of the booking resources; each resource holds its person groups and shared exception periods as sub lists.
    /// </summary>
    public interface IWinkasResourceModel : IObjectSelectorModelHierarchic<uint, string, IWinkasResourceContainer>
    {
    }
}
