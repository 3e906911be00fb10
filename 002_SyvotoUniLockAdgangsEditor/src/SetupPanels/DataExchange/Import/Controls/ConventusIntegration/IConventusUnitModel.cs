namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    /// <summary>
    /// Selector model of the admittance units; each unit holds its person groups, shared exception periods and sub items as sub lists.
    /// </summary>
    public interface IConventusUnitModel : IObjectSelectorModelHierarchic<uint, string, IConventusUnitContainer>
    {
    }
}
