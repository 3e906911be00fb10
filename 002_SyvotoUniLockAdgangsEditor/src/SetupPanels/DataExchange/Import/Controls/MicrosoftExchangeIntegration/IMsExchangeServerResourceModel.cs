namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    /// <summary>
    /// Selector model of the booking resources; each resource holds its sub lists.
    /// </summary>
    public interface IMsExchangeServerResourceModel : IObjectSelectorModelHierarchic<string, string, IMsExchangeServerResourceContainer>
    {
    }
}
