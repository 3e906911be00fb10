/*
 * Populate fills a view from a driver setup, and Persist writes back into one. The in modifier
 * lets a view for a base setup type be used where a derived one is expected.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces
{
    public interface ISPExchangeViewPopulate<in TDriverSetup>
    {
        void Populate(TDriverSetup driverSetup);
        UniLockDBResult Persist(TDriverSetup driverSetup);
    }
}
