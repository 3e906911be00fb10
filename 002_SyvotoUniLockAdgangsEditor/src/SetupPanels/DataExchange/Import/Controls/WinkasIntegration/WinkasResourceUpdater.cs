/*
 * Binds ObjectInfoHierarchicUpdater to uint sort ids and string names for Winkas resources.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    public class WinkasResourceUpdater : ObjectInfoHierarchicUpdater<uint, string>, IWinkasResourceUpdater
    {
    }
}
