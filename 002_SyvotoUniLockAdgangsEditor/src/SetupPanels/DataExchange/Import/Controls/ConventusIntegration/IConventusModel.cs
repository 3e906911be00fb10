/*
 * Describes the state behind the Conventus import setup: the synchronization id and
 * phone-number-key flag, the units with a separate updater, and SubObjectList instances for person
 * groups, shared exception periods and sub items. Populate fills it from an
 * IImportDriverSetupConventus plus an image.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    
    public interface IConventusModel : IBasicModel, IViewClear, IViewReset, IDataExchangePopulateModel<IImportDriverSetupConventus>
    {
        string SynchronizationId { get; set; }

        bool UsePhoneNumberAsKey { get; set; }

        IConventusUnitModel Units { get; }

        IConventusUnitUpdater UnitUpdater { get; }

        SubObjectList PersonGroupsList { get; }

        SubObjectList SharedExceptionPeriodsList { get; }

        SubObjectList SubItemsList { get; }
    }

}
