/*
 * Holds the Microsoft Exchange import setup state: a server config object next to separate URI,
 * username and password strings, the resources with their own updater, and SubObjectList instances
 * for shared exception periods and sub items. Its four settable values match the controller's four
 * setters, and it is populated from an IImportDriverSetupMsExchangeServer plus an image.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration
{
    public interface IMsExchangeServerModel : IBasicModel, IViewClear, IViewReset, IDataExchangePopulateModel<IImportDriverSetupMsExchangeServer>
    {
        MsExchangeServerConfig ServerConfig { get; set; }

        string ServerUri { get; set; }

        string Username { get; set; }

        string Password { get; set; }

        IMsExchangeServerResourceModel Resources { get; }

        IMsExchangeServerResourceUpdater ResourceUpdater { get; }

        SubObjectList SharedExceptionPeriodsList { get; }

        SubObjectList SubItemsList { get; }
    }
}
