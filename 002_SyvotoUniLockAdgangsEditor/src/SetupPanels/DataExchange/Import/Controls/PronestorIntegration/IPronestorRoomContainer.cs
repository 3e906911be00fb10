namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    /// <summary>
    /// Container of the selected booking rooms.
    /// </summary>
    public interface IPronestorRoomContainer : IObjectContainer<string, string>
    {
    }
}
