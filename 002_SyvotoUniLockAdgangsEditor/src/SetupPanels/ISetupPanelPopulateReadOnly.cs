/*
 * Fills a panel for read-only display and returns a UniLockDBResult.
 */
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels {
    public interface ISetupPanelPopulateReadOnly {
        UniLockDBResult PopulateReadOnly();
    }  
}
