/*
 * Applies entry and exit events to the shared area-monitoring model and records which people and
 * areas they touched, so clients can be told afterwards in one pass. Adding and removing a
 * relation marks anti-passback, stamps last events and keeps the outside area consistent. Entering
 * any area takes a person out of the outside area, and a person with no other area is put back
 * into it. Model changes come before SendNotificationsToClients, which reads the two collected
 * sets; nothing in this class clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers
{
    public class ModelChangeHelper : IModelChangeHelper
    {
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;
        private readonly IAreaExpirationTimeCalculator m_AreaExpirationTimeCalculator;

        /// <summary>
        /// These are sets, so a person or area touched by several events is notified once per send.
        /// </summary>
        public HashSet<AreaConfigurationModel> ChangedAreas { get; } = new HashSet<AreaConfigurationModel>();
        public HashSet<LDAreaMonitoringPerson> ChangedPeople { get; } = new HashSet<LDAreaMonitoringPerson>();


        public ModelChangeHelper(IServerToClientMessageHandler serverToClientMessageHandler, IAreaExpirationTimeCalculator areaExpirationTimeCalculator)
        {
            m_ServerToClientMessageHandler = serverToClientMessageHandler ?? throw new ArgumentNullException(nameof(serverToClientMessageHandler));
            m_AreaExpirationTimeCalculator = areaExpirationTimeCalculator ?? throw new ArgumentNullException(nameof(areaExpirationTimeCalculator));
        }


        public void SendNotificationsToClients(ModelContainer model)
        {
            // AreaView
            foreach (LDAreaMonitoringPerson person in ChangedPeople)
            {
                // The person is sent as a clone rather than as the model instance.
                m_ServerToClientMessageHandler?.SendPersonInAreaChangedMessage(person.Clone(), ObjectChangedEvent.ModifyObject);
            }

            foreach (AreaConfigurationModel area in ChangedAreas)
            {
                m_ServerToClientMessageHandler?.SendAreaViewChangedMessage(model.GetAreaOverview(area), ObjectChangedEvent.ModifyObject);
            }

            // PersonView
            if (ChangedPeople.Any())
            {
                // The newest last event among changed people becomes the overview's last event. On
                // equal times the name later in sort order wins, so Bob and Anna both at 09:00
                // gives Bob's event. If no changed person has a last event, the value becomes
                // null.
                model.PersonOverview.LastAreaRelationEvent = ChangedPeople
                    .Where(p => p.LastEvent != null)
                    .OrderByDescending(p => p.LastEvent.EventTime)
                    .ThenByDescending(p => p.Name)
                    .Select(p => p.LastEvent)
                    .FirstOrDefault();

                m_ServerToClientMessageHandler?.SendAreaViewChangedMessage(model.PersonOverview, ObjectChangedEvent.ModifyObject);
            }
        }

        public bool AddAreaRelation(ModelContainer model, LDAreaRelationEvent relationEvent, bool ignoreAntiPassback = false)
        {
            bool changed = false;
            
            // An unknown person or area leaves the model and the event untouched and returns
            // false.
            if (model.PersonDictionary.TryGetValue(relationEvent.PersonOID, out var person) &&
                model.AreaConfigurations.TryGetValue(relationEvent.AreaOID, out var area))
            {
                // This is true only when the person had no relation to this area yet. Re-entering
                // an area they are already in counts as a passback unless the caller suppresses
                // the check, and the stored event is still replaced.
                changed = !person.AreaRelations.ContainsKey(relationEvent.AreaOID);

                // event property
                relationEvent.IsPassback = !ignoreAntiPassback && !changed;
                // The stay expiration is computed before the event is stored, so the stored
                // relation carries it.
                relationEvent.ShowPassbackInView = area.AreaConfiguration.AntipassbackEnabled && area.AreaConfiguration.AntipassbackInAreaView;

                // update time
                m_AreaExpirationTimeCalculator.UpdateStayExpirationTimeForRelation(area, relationEvent);

                // person
                person.AreaRelations[relationEvent.AreaOID] = relationEvent;
                person.LastEvent = relationEvent;
                area.LastEvent = relationEvent;

                // notifications
                ChangedAreas.Add(area);
                ChangedPeople.Add(person);

                // person was in outside area
                if (person.AreaRelations.ContainsKey(model.OutsideAreaView.AreaConfiguration.OID))
                {
                    // The outside exit event only becomes the outside area's last event and is not
                    // stored on the person.
                    var outsideRelationEvent = CreateOutsideAreaEvent(model, relationEvent, LDAreaRelationEventTypeEnum.DoorExitEvent);

                    // remove from outside area
                    person.AreaRelations.Remove(outsideRelationEvent.AreaOID);

                    // notifications
                    model.OutsideAreaView.LastEvent = outsideRelationEvent;
                    ChangedAreas.Add(model.OutsideAreaView);
                }
            }
            return changed;
        }

        public bool RemoveAreaRelation(ModelContainer model, LDAreaRelationEvent relationEvent, bool ignoreAntiPassback = false)
        {
            bool changed = false;

            if (model.PersonDictionary.TryGetValue(relationEvent.PersonOID, out var person) &&
                model.AreaConfigurations.TryGetValue(relationEvent.AreaOID, out var area))
            {
                // Remove returns false when the person was not in the area, which marks the exit
                // as a passback unless suppressed.
                changed = person.AreaRelations.Remove(relationEvent.AreaOID);

                // event property
                relationEvent.IsPassback = !ignoreAntiPassback && !changed;
                relationEvent.ShowPassbackInView = area.AreaConfiguration.AntipassbackEnabled && area.AreaConfiguration.AntipassbackInAreaView;

                // person
                person.LastEvent = relationEvent;
                area.LastEvent = relationEvent;

                // notifications
                ChangedAreas.Add(area);
                ChangedPeople.Add(person);

                // person left all areas
                if (person.AreaRelations.All(rel => rel.Key == model.OutsideAreaView.AreaConfiguration.OID))
                {
                    // All is also true on an empty set, so a person with no relations left, or
                    // only the outside one, gets a fresh outside relation; an existing outside
                    // relation is overwritten.
                    var outsideRelationEvent = CreateOutsideAreaEvent(
                        model, 
                        relationEvent,
                        LDAreaRelationEventTypeEnum.DoorEntryEvent);


                    // add relation to outside area
                    person.AreaRelations[outsideRelationEvent.AreaOID] = outsideRelationEvent;

                    // notifications
                    model.OutsideAreaView.LastEvent = outsideRelationEvent;
                    ChangedAreas.Add(model.OutsideAreaView);
                }
            }

            return changed;
        }

        public void UpdateStayExpirationTimeForAllRelations(ModelContainer model)
        {
            // People the calculator lists more than once collapse into a single entry in the set.
            m_AreaExpirationTimeCalculator.UpdateStayExpirationTimeForAllRelation(model).ForEach(p =>
            {
                ChangedPeople.Add(p);
            });
        }

        /// <summary>
        /// The copy keeps the source event's other data but carries no expiration and points at the
        /// outside area's id, name and guid.
        /// </summary>
        private LDAreaRelationEvent CreateOutsideAreaEvent(ModelContainer model, LDAreaRelationEvent relationEvent, LDAreaRelationEventTypeEnum eventType)
        {
            var outsideRelationEvent = relationEvent.Clone();
            outsideRelationEvent.StayExpirationTime = null;
            outsideRelationEvent.EventType = eventType;
            outsideRelationEvent.AreaOID = model.OutsideAreaView.AreaConfiguration.OID;
            outsideRelationEvent.AreaName = model.OutsideAreaView.AreaConfiguration.ObjectName;
            outsideRelationEvent.AreaGuid = model.OutsideAreaView.AreaConfiguration.Guid;
            return outsideRelationEvent;
        }
    }
}
