namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    /// <summary>
    /// Updates the sub lists of the current booking room.
    /// </summary>
    public interface IPronestorRoomUpdater : IObjectInfoHierarchicUpdater<string, string>
    {
    }
}
