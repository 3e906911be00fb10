/*
 * Controller for person deletion in the Active Directory import. SetMode takes an
 * ActiveDirectoryPersonDeletionMode, the same type the deletion model stores.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryDeletionController : IBasicController, IViewClear, IViewReset
    {
        void SetMode(ActiveDirectoryPersonDeletionMode mode);
    }
}
