/*
 * Binds the generic hierarchic updater to uint ids and string names and adds no members of its
 * own.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    public class ConventusUnitUpdater
        : ObjectInfoHierarchicUpdater<uint, string>
        , IConventusUnitUpdater
    {
    }
}
