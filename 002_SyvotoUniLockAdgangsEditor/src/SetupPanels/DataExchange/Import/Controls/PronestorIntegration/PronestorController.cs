/*
 * Routes edits of the Pronestor import setup into its model. The constructor wraps the model's
 * credential, connection and room sub-models in their own controllers, which are exposed as
 * properties. SetLocationIds writes the location text and then calls IsUpdated. The two
 * UpdateCurrentRoom overloads look up the room currently selected and pass it to the model's
 * RoomUpdater: one replaces the room's shared exception periods, and the other sets a single item
 * value. Both overloads accept only the Pronestor setup type.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using System.Collections.Generic;
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;

    public class PronestorController : BasicController<IPronestorModel>, IPronestorController
    {
        public PronestorController(IPronestorModel model)
            : base(model)
        {
            // Each sub-controller is bound to the sub-model that m_Model holds, so its edits land
            // in the same objects whose Updated events PronestorModel subscribes to.
            NetworkCredential = new PronestorNetworkCredentialController(m_Model.NetworkCredential);

            Connection = new PronestorConnectionController(m_Model.Connection);

            Rooms = new ObjectSelectorControllerGeneral<string, string, IPronestorRoomModel>(m_Model.Rooms);
        }

        public IPronestorNetworkCredentialController NetworkCredential { get; }
        public IPronestorConnectionController Connection { get; private set; }
        public IObjectSelectorController<string> Rooms { get; private set; }

        public void SetLocationIds(string locationIds)
        {
            m_Model.LocationIds = locationIds;
            m_Model.IsUpdated();
        }

        public void UpdateCurrentRoom(DataExchangeSetupType setupType, IEnumerable<long> sharedExceptionPeriodIds)
        {
            // Any setup type other than Pronestor throws ArgumentOutOfRangeException, with the
            // type named in the message.
            if (setupType == DataExchangeSetupType.Pronestor)
            {
                var currentRoomSelected = m_Model.Rooms.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchic<string>>();
                // The period ids go into SharedExceptionPeriodsList (list A) and are matched
                // against Rooms.SubObjectsAvailable.
                m_Model.RoomUpdater.UpdateSubObjects(currentRoomSelected, m_Model.SharedExceptionPeriodsList, m_Model.Rooms.SubObjectsAvailable, sharedExceptionPeriodIds);
            }
            else
            {
                throw new System.ArgumentOutOfRangeException($"PronestorController::UpdateCurrentRoom  Type = {setupType}");
            }
        }

        public void UpdateCurrentRoom<TSubValue>(DataExchangeSetupType setupType, DataExchangeItemIdEnum itemId, TSubValue itemValue)
        {
            if (setupType == DataExchangeSetupType.Pronestor)
            {
                var currentRoomSelected = m_Model.Rooms.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchic<string>>();
                // The value is written under itemId into SubItemsList (list B). This is the same
                // list in which PopulateRooms stores PreMinutes as ItemId61 and PostMinutes as
                // ItemId62.
                m_Model.RoomUpdater.UpdateSubObjectValue(currentRoomSelected, m_Model.SubItemsList, itemId, itemValue);
            }
            else
            {
                throw new System.ArgumentOutOfRangeException($"PronestorController::UpdateCurrentRoom  Type = {setupType}");
            }
        }
    }
}
