/*
 * Stores the Pronestor server URI, username and password as read-write strings, populated from an
 * IImportDriverSetupPronestor, the same setup type the network credential model uses.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    
    public interface IPronestorConnectionModel : IBasicModel, IViewClear, IViewReset, IDataExchangePopulateModel<IImportDriverSetupPronestor>
    {
        string ServerUri { get; set; }

        string Username { get; set; }

        string Password { get; set; }

    }

}
