/*
 * Model for the access rights section of the Active Directory import setup, filled from the import
 * driver setup. It holds the switch for importing group access rights, the AD group model with its
 * updater, and the person group list.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryAccessRightsModel : IDataExchangePopulateModel<Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupActiveDirectory>, Syvoto.UniLock.AdgangsEditor.Controls.MVC.IBasicModel, IViewClear, IViewReset
    {
        bool ImportGroupAccessRights { get; set; }

        IActiveDirectoryGroupModel AdGroups { get; }
        IActiveDirectoryGroupUpdater AdGroupUpdater { get; }
        SubObjectList PersonGroupsList { get; }
        
    }
}
