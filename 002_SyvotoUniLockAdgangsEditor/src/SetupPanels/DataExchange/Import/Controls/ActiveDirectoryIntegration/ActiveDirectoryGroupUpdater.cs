/*
 * Binds the generic hierarchic updater to uint ids and string names for the AD group models. It
 * declares nothing of its own: UpdateSubObjects and UpdateSubObjectsSorted, which the
 * access-rights and operator-group code uses, come from ObjectInfoHierarchicUpdater.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryGroupUpdater : ObjectInfoHierarchicUpdater<uint, string>, IActiveDirectoryGroupUpdater
    {
        public ActiveDirectoryGroupUpdater()
        {
        }
    }
}
