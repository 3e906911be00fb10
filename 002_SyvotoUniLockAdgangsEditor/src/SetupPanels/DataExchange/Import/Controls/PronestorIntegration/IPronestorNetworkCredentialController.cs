/*
 * Controller contract for Pronestor network credentials, with an enabled flag and setters for
 * domain, username and password, plus clearing and resetting.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    
    public interface IPronestorNetworkCredentialController : IBasicController, IViewClear, IViewReset
    {
        void SetEnabled(bool enabled);

        void SetDomain(string domain);

        void SetUsername(string username);

        void SetPassword(string password);

    }

}
