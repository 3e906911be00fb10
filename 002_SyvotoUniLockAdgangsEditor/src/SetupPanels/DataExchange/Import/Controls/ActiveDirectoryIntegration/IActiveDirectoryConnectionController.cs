/*
 * Controller for the Active Directory connection settings. Each setter takes one value from the
 * view and matches one property of the connection model.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryConnectionController : IBasicController, IViewClear, IViewReset
    {
        void SetUsername(string username);
        void SetPassword(string password);
        void SetDomainRoot(string domainRootPath);
    }
}
