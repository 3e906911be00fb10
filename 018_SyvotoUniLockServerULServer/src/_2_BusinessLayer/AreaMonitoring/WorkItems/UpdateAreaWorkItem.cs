/*
 * Inserts or replaces an area's configuration and boundaries in the shared model, then notifies
 * clients and updates the dependent person relations to match. The event is NEW when the area OID
 * was not yet in AreaConfigurations and UPDATE otherwise; the outside-area view is resent as
 * UPDATE in both cases. Each person holding a relation to the area gets its stay expiration
 * recomputed through IAreaExpirationTimeCalculator, the relation's area name replaced, and a
 * person UPDATE message.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

    internal class UpdateAreaWorkItem : IWorkItem
    {
        private readonly IAreaExpirationTimeCalculator m_AreaExpirationTimeCalculator;
        private readonly List<dbAreaBoundary> m_AreaBoundaries;
        private readonly dbArea m_Area;
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;

        public UpdateAreaWorkItem(dbArea area, List<dbAreaBoundary> areaBoundaries,
            IServerToClientMessageHandler serverToClientMessageHandler,
            IAreaExpirationTimeCalculator areaExpirationTimeCalculator)
        {
            // All four dependencies are mandatory, so construction fails with
            // ArgumentNullException instead of failing later inside ProcessModelChange.
            this.m_Area = area ?? throw new ArgumentNullException(nameof(area));
            this.m_AreaBoundaries = areaBoundaries ?? throw new ArgumentNullException(nameof(areaBoundaries));
            this.m_ServerToClientMessageHandler = serverToClientMessageHandler ??
                                                  throw new ArgumentNullException(nameof(serverToClientMessageHandler));
            this.m_AreaExpirationTimeCalculator = areaExpirationTimeCalculator ??
                                                  throw new ArgumentNullException(nameof(areaExpirationTimeCalculator));
        }

        /// <summary>
        ///     Updates underline <see cref="m_Area" /> model.
        /// </summary>
        /// <param name="model">The model.</param>
        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            if (model.AreaConfigurations == null) throw new ArgumentNullException(nameof(model.AreaConfigurations));

            // by default that's update event
            var changedEvent = ObjectChangedEvent.UPDATE;
            // add model if it does not exist
            if (!model.AreaConfigurations.TryGetValue(this.m_Area.OID, out var areaModel))
            {
                // If OID 7 is absent, an empty model is added under 7 and the area message below
                // carries NEW. If OID 7 is present, the existing model object is changed in place
                // and UPDATE is sent.
                areaModel = new AreaConfigurationModel();
                changedEvent = ObjectChangedEvent.NEW;
                model.AreaConfigurations.Add(this.m_Area.OID, areaModel);
            }

            // update area configuration
            areaModel.AreaConfiguration = this.m_Area;
            // convert to dictionary and preserve it in model
            areaModel.AreaBoundaries = this.m_AreaBoundaries.ToDictionary(ab => ab.KPunktOid);

            // The boundary dictionary above is keyed by KPunktOid. Two boundaries with the same
            // KPunktOid make ToDictionary throw after the configuration has been assigned and
            // before any message is sent.
            this.m_ServerToClientMessageHandler?.SendAreaViewChangedMessage(model.GetAreaOverview(areaModel), changedEvent);
            this.m_ServerToClientMessageHandler?.SendAreaViewChangedMessage(model.GetAreaOverview(model.OutsideAreaView), ObjectChangedEvent.UPDATE);

            foreach (var person in model.PersonDictionary.Values.Where(p => p.AreaRelations.ContainsKey(this.m_Area.OID)))
            {
                // The expiration is recalculated from areaModel, which already holds the new
                // configuration and boundaries. This happens before the rename and the message, so
                // the person message carries the recalculated value.
                this.m_AreaExpirationTimeCalculator.UpdateStayExpirationTimeForRelation(areaModel, person.AreaRelations[this.m_Area.OID]);

                person.AreaRelations[this.m_Area.OID].AreaName = this.m_Area.ObjectName;

                this.m_ServerToClientMessageHandler?.SendPersonInAreaChangedMessage(person.Clone(), ObjectChangedEvent.UPDATE);
            }
        }
    }
}
