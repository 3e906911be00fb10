/*
 * Controller for the mapping of Active Directory source fields. SetActiveDirectoryField assigns a
 * name to one source field id, matching the master data model's dictionary.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryMasterDataController : IBasicController, IViewClear, IViewReset
    {
        void SetActiveDirectoryField(ActiveDirectorySourceFieldId id, string name);
    }
}
