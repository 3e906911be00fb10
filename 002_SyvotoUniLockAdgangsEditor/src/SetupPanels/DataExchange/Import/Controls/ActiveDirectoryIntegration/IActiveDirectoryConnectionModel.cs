/*
 * Model for the Active Directory connection: domain root, user name and password as plain strings.
 * It is filled from the import driver setup and can be cleared and reset like the other section
 * models.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryConnectionModel : IDataExchangePopulateModel<
        Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupActiveDirectory>, Syvoto.UniLock.AdgangsEditor.Controls.MVC.IBasicModel, IViewClear, IViewReset
    {
        string DomainRoot { get; set; }
        string Username { get; set; }
        string Password { get; set; }
    }
}
