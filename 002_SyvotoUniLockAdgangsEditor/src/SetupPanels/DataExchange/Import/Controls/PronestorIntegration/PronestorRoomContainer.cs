/*
 * A room container whose two key type parameters are string and whose entries are
 * ObjectInfoHierarchic<string>. It adds no members. PronestorRoomModel creates one as its backing
 * store.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    public class PronestorRoomContainer : ObjectContainer<string, string, ObjectInfoHierarchic<string>>, IPronestorRoomContainer
    {
        public PronestorRoomContainer()
        {
        }
    }
}
