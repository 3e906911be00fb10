namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    /// <summary>
    /// Sorted container of the selected admittance units.
    /// </summary>
    public interface IConventusUnitContainer : IObjectContainerSort<uint, string>
    {
    }
}
