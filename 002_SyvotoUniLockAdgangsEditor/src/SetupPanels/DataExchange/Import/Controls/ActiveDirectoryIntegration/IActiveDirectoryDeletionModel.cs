/*
 * Model for the person deletion section of the Active Directory import. It holds a single Mode
 * value, filled from the import driver setup, and supports clear and reset like the other section
 * models.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryDeletionModel : IDataExchangePopulateModel<Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupActiveDirectory>, Syvoto.UniLock.AdgangsEditor.Controls.MVC.IBasicModel, IViewClear, IViewReset
    {
        ActiveDirectoryPersonDeletionMode Mode { get; set; }
    }
}
