namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    /// <summary>
    /// Container of the selected booking resources.
    /// </summary>
    public interface IMsExchangeServerResourceContainer : IObjectContainer<string, string>
    {
    }
}
