/*
 * A field control that fills itself from a field setup. When persisting, it returns a setup
 * through the out parameter along with a UniLockDBResult.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SaltoIntegration
{
    public interface ISPSaltoFieldPopulate : ISPSaltoFieldBase
    {
        void Populate(ExportDriverSetupSaltoFieldBase driverSetup);
        UniLockDBResult Persist(out ExportDriverSetupSaltoFieldBase driverSetup);
    }
}
