/*
 * Keeps the network credential state, an Enabled flag with domain, username and password,
 * populated from the same IImportDriverSetupPronestor type as the connection model, so both models
 * read their values from one setup type.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    
    public interface IPronestorNetworkCredentialModel : IBasicModel, IViewClear, IViewReset, IDataExchangePopulateModel<IImportDriverSetupPronestor>
    {
        bool Enabled { get; set; }

        string Domain { get; set; }

        string Username { get; set; }

        string Password { get; set; }

    }

}
