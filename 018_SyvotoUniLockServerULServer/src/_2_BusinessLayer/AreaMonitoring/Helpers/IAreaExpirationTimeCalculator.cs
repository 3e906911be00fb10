/*
 * Updates the stay expiration times of people in areas. The whole-model update returns a list of
 * persons, while the single-relation update for one area returns a bool.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers
{
    public interface IAreaExpirationTimeCalculator
    {
        List<LDAreaMonitoringPerson> UpdateStayExpirationTimeForAllRelation(ModelContainer model);

        bool UpdateStayExpirationTimeForRelation(AreaConfigurationModel area, LDAreaRelationEvent relationEvent);
    }
}
