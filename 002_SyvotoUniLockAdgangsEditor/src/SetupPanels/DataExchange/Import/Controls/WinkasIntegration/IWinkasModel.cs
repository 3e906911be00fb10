using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    /// <summary>
    /// Model holding the booking system login and its booking resources. Populate loads it from an
    /// import driver setup of the matching type.
    /// </summary>
    public interface IWinkasModel : IBasicModel, IViewClear, IViewReset, IDataExchangePopulateModel<IImportDriverSetupWinkas>
    {
        string Username { get; set; }

        string Password { get; set; }

        string LicenseNumber { get; set; }

        IWinkasResourceModel Resources { get; }

        IWinkasResourceUpdater ResourceUpdater { get; }

        SubObjectList PersonGroupsList { get; }

        SubObjectList SharedExceptionPeriodsList { get; }
    }
}
