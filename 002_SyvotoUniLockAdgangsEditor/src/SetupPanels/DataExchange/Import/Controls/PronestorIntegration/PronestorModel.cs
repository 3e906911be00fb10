/*
 * Holds the whole Pronestor import setup: network credential, connection, location ids, a room
 * selector, and an updater that attaches sub-objects to rooms. The constructor hooks NotifyUpdated
 * to the Updated events of the credential, connection and room models. Clear and Reset cascade to
 * the sub-models. Populate fills everything from a driver setup and turns each stored booking room
 * into a selected entry that carries its exception periods and its pre and post minutes.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    public class PronestorModel : BasicModel, IPronestorModel
    {
        public PronestorModel()
        {
            NetworkCredential = new PronestorNetworkCredentialModel();
            NetworkCredential.Updated += NotifyUpdated;

            Connection = new PronestorConnectionModel();
            Connection.Updated += NotifyUpdated;

            // RoomUpdater holds no setup values of its own, so it gets no Updated subscription and
            // is not cleared or reset.
            RoomUpdater = new PronestorRoomUpdater();

            Rooms = new PronestorRoomModel();
            Rooms.Updated += NotifyUpdated;
        }

        public IPronestorNetworkCredentialModel NetworkCredential { get; private set; }
        public IPronestorConnectionModel Connection { get; private set; }
        public string LocationIds { get; set; }
        public IPronestorRoomModel Rooms { get; private set; }
        public IPronestorRoomUpdater RoomUpdater { get; private set; }
        /// <summary>
        /// These are fixed list keys. Shared exception periods go in SubObjectList.A, and per-room
        /// item values go in SubObjectList.B. The controller and PopulateRooms both read the keys
        /// from here, so the two always agree.
        /// </summary>
        public SubObjectList SharedExceptionPeriodsList { get { return SubObjectList.A; } }
        public SubObjectList SubItemsList { get { return SubObjectList.B; } }

        public override void Clear()
        {
            NetworkCredential.Clear();
            Connection.Clear();
            LocationIds = string.Empty;
            Rooms.Clear();
        }

        public override void Reset()
        {
            NetworkCredential.Reset();
            Connection.Reset();
            LocationIds = string.Empty;
            Rooms.Reset();
        }

        public override void ClearHighlighting()
        {
            Rooms.ClearHighlighting();
        }

        /// <summary>
        /// Calls the room model's IsUpdated first and the base IsUpdated after it.
        /// </summary>
        public override void IsUpdated()
        {
            Rooms.IsUpdated();
            base.IsUpdated();
        }

        public void Populate(IImportDriverSetupPronestor driverSetup, Image image)
        {
            // A null setup leaves every current value as it is. Nothing is cleared first, so rooms
            // are added to whatever is already selected.
            if (driverSetup != null)
            {
                NetworkCredential.Populate(driverSetup, image);
                Connection.Populate(driverSetup, image);
                LocationIds = driverSetup.LocationIds;
                PopulateRooms(image, driverSetup.BookingRooms);
            }
        }

        private void PopulateRooms(Image image, List<ImportPronestorRoom> roomsSelected)
        {
            // A null room list is skipped. For example, a room with ResourceId "R1" becomes an
            // entry with id R1. Its period OIDs go into list A, and 10 PreMinutes and 5
            // PostMinutes are stored under ItemId61 and ItemId62 in list B. The entry is then
            // moved to the selection.
            if (roomsSelected != null)
            {
                foreach (var roomSelected in roomsSelected)
                {
                    var room = new ObjectInfoHierarchic<string>(roomSelected.ResourceId, image, roomSelected.Name);

                    if (roomSelected.SharedExceptionPeriods != null)
                    {
                        RoomUpdater.UpdateSubObjects(room, SharedExceptionPeriodsList, Rooms.SubObjectsAvailable, roomSelected.SharedExceptionPeriods.Select(p => p.OID));
                    }

                    RoomUpdater.UpdateSubObjectValue(room, SubItemsList, DataExchangeItemIdEnum.ItemId61, roomSelected.PreMinutes);
                    RoomUpdater.UpdateSubObjectValue(room, SubItemsList, DataExchangeItemIdEnum.ItemId62, roomSelected.PostMinutes);

                    SetRoom(room);
                }
            }
        }

        private void SetRoom(ObjectInfoBase<string, string> roomSelected)
        {
            // A room is added to the selected side and removed from the available side, so it
            // never shows in both lists. If no available entry has that id, the room is simply
            // added.
            Rooms.ObjectsSelected.Add(roomSelected);
            if (Rooms.ObjectsAvailable.Contains(roomSelected.Id))
            {
                var roomAvailable = Rooms.ObjectsAvailable.GetObjectFromId(roomSelected.Id);
                Rooms.ObjectsAvailable.Remove(roomAvailable);
            }
        }
    }
}
