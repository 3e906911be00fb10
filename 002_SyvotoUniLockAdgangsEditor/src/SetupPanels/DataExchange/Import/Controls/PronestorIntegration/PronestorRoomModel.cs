/*
 * Holds the room selector for the Pronestor import. It is a hierarchic selector, so each room
 * entry can carry the exception periods and item values that PronestorModel attaches.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;

    // Data model for rooms
    public class PronestorRoomModel : ObjectSelectorModelHierarchic<string, string, IPronestorRoomContainer>, IPronestorRoomModel
    {
        /// <summary>
        /// Passes the base selector a validator built with 50 and a creator that ignores sortId and
        /// builds hierarchic entries from id, image and name. It also passes a new room container
        /// and false.
        /// </summary>
        public PronestorRoomModel() : base(
            new ExternalResourceInfoValidator(50),
            new ObjectInfoCreator<string, string>(
                (id, image, name, sortId) => new ObjectInfoHierarchic<string>(id, image, name)),
            new PronestorRoomContainer(),
            false)
        {
        }
    }
}
