/*
 * Applies area relation events to the model and exposes changed areas and people as hash sets, so
 * each changed item appears once. Adding and removing a relation take an optional flag, false by
 * default, to ignore anti-passback.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers
{
    public interface IModelChangeHelper
    {
        HashSet<AreaConfigurationModel> ChangedAreas { get; }
        HashSet<LDAreaMonitoringPerson> ChangedPeople { get; }
        void SendNotificationsToClients(ModelContainer model); 

        bool AddAreaRelation(ModelContainer model, LDAreaRelationEvent relationEvent, bool ignoreAntiPassback = false);

        bool RemoveAreaRelation(ModelContainer model, LDAreaRelationEvent relationEvent, bool ignoreAntiPassback = false);

        void UpdateStayExpirationTimeForAllRelations(ModelContainer model);
    }
}
