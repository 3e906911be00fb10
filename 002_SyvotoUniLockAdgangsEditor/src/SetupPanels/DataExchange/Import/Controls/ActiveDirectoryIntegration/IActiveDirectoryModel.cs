/*
 * Aggregate model of the Active Directory import setup, filled from an
 * IImportDriverSetupActiveDirectory. It carries six section models, the same set the controller
 * exposes. Every section model also takes that driver setup type through
 * IDataExchangePopulateModel, and all of them support clear and reset.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryModel : IDataExchangePopulateModel<IImportDriverSetupActiveDirectory>, Syvoto.UniLock.AdgangsEditor.Controls.MVC.IBasicModel, IViewClear, IViewReset
    {
        IActiveDirectoryConnectionModel Connection { get; }
        IActiveDirectorySynchronizationModel Synchronization { get; }
        IActiveDirectoryDeletionModel Deletion { get; }
        IActiveDirectoryMasterDataModel MasterData { get; }
        IActiveDirectoryAccessRightsModel AccessRights { get; }
        IActiveDirectoryOperatorGroupModel OperatorGroups { get; }
    }
}
