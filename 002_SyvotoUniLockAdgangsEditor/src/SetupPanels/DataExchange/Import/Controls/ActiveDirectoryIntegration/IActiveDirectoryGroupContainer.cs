namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    /// <summary>
    /// Sorted container of the selected directory groups.
    /// </summary>
    public interface IActiveDirectoryGroupContainer : IObjectContainerSort<uint, string>
    {
    }
}
