namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    /// <summary>
    /// Selector model of the booking rooms; each room holds its shared exception periods and sub items as sub lists.
    /// </summary>
    public interface IPronestorRoomModel : IObjectSelectorModelHierarchic<string, string, IPronestorRoomContainer>
    {
    }
}
