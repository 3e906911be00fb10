namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    /// <summary>
    /// Updates the sub lists of the current booking resource.
    /// </summary>
    public interface IMsExchangeServerResourceUpdater : IObjectInfoHierarchicUpdater<string, string>
    {
    }
}
