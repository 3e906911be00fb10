/*
 * Model for the operator group section: the import switch, the AD group model with its updater,
 * and the operator group list. Its shape matches the access rights model, with OperatorGroupList
 * in place of PersonGroupsList.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryOperatorGroupModel : IDataExchangePopulateModel<Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupActiveDirectory>, Syvoto.UniLock.AdgangsEditor.Controls.MVC.IBasicModel, IViewClear, IViewReset
    {
        bool ImportOperatorGroups { get; set; }

        IActiveDirectoryGroupModel AdGroups { get; }
        SubObjectList OperatorGroupList { get; }
        IActiveDirectoryGroupUpdater AdGroupUpdater { get; }
    }
}
