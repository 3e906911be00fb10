namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    /// <summary>
    /// Updates the sub lists of the current admittance unit.
    /// </summary>
    public interface IConventusUnitUpdater : IObjectInfoHierarchicUpdater<uint, string>
    {
    }
}
