/*
 * Checks the area-monitoring counts that ModelChangeHelper keeps in a ModelContainer. A person who
 * enters one configured area is counted in that area. When they leave it, the count moves to the
 * model's outside view. A second exit from an area they no longer hold is refused and marked as
 * passback. The helper gets do-nothing proxies for its client messaging and its expiration
 * calculator, so only the model's counts are checked.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Xunit;

namespace UniLock.Tests.ServerPoller
{
    public class AreaMonitoringTests
    {
        [Fact]
        public void APersonLeavingTheirLastAreaIsCountedOutsideAndASecondExitIsPassback()
        {
            var model = new ModelContainer();
            var area = new AreaConfigurationModel { AreaConfiguration = new dbArea { OID = 10, ObjectName = "Lager" } };
            model.AreaConfigurations.Add(10, area);
            model.PersonDictionary.Add(5, new LDAreaMonitoringPerson { OID = 5, Name = "Hansen" });
            var helper = new ModelChangeHelper(NullProxy<IServerToClientMessageHandler>.Create(), NullProxy<IAreaExpirationTimeCalculator>.Create());
            // This is a factory and not a single event, so each call builds a fresh event for the
            // same person and area. The second exit's IsPassback flag can then be read from its
            // own object.
            Func<LDAreaRelationEvent> relation = () => new LDAreaRelationEvent { PersonOID = 5, AreaOID = 10, EventTime = DateTime.Now };

            Assert.True(helper.AddAreaRelation(model, relation()));
            Assert.Equal(1, model.GetAreaOverview(area).TotalPersonsInArea);
            Assert.Equal(0, model.GetAreaOverview(model.OutsideAreaView).TotalPersonsInArea);

            Assert.True(helper.RemoveAreaRelation(model, relation()));
            Assert.Equal(0, model.GetAreaOverview(area).TotalPersonsInArea);
            Assert.Equal(1, model.GetAreaOverview(model.OutsideAreaView).TotalPersonsInArea);

            var secondExit = relation();
            // After the first exit the person is already outside, so this removal returns false
            // and the outside count stays at 1 rather than rising to 2.
            Assert.False(helper.RemoveAreaRelation(model, secondExit));
            Assert.True(secondExit.IsPassback);
            Assert.Equal(1, model.GetAreaOverview(model.OutsideAreaView).TotalPersonsInArea);
        }
    }
}
