/*
 * A string-typed hierarchic updater with no members of its own. PronestorModel and
 * PronestorController use it to fill room sub-objects.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;

    public class PronestorRoomUpdater : ObjectInfoHierarchicUpdater<string, string>, IPronestorRoomUpdater
    {
        public PronestorRoomUpdater()
        {
        }
    }
}
