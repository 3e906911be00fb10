using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces {
    public interface ISPExchangeViewPopulate : ISetupPanelDirty, IViewDirty {
        /// <summary>
        ///     To ready data from ITP-file and put it in the Source/Destination views
        /// </summary>
        void Populate(ExchangeDriverSetup driverSetup);
        /// <summary>
        /// Persist returns its outcome as a UniLockDBResult, which callers should check instead of
        /// assuming success.
        /// </summary>
        UniLockDBResult Persist(ExchangeDriverSetup driverSetup);
    }
}
