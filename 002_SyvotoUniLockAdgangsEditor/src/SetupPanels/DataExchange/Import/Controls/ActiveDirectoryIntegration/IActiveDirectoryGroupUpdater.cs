namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    /// <summary>
    /// Updates the sub lists of the current directory group.
    /// </summary>
    public interface IActiveDirectoryGroupUpdater : IObjectInfoHierarchicUpdater<uint, string>
    {
    }
}
