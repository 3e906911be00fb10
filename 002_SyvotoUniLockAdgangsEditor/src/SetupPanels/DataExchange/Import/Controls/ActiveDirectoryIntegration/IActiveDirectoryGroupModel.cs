namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    /// <summary>
    /// Selector model of the directory groups; each group holds its sub lists.
    /// </summary>
    public interface IActiveDirectoryGroupModel : IObjectSelectorModelHierarchic<uint, string, IActiveDirectoryGroupContainer>
    {
    }
}
