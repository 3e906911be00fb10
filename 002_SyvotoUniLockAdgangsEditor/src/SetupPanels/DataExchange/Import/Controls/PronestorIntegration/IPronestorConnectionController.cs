/*
 * Controller contract for Pronestor connection settings, with one setter each for server URI,
 * username and password, plus clearing and resetting.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    
    public interface IPronestorConnectionController : IBasicController, IViewClear, IViewReset
    {
        void SetServerUri(string serverUri);

        void SetUsername(string username);

        void SetPassword(string password);

    }

}
