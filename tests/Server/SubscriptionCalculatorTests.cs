/*
 * Checks that UnsubscribeSubscription removes only the named connection's OIDs. After "a" drops 1
 * and 2, OID 2 keeps "b" as its only client, OID 1 has none, and SubscriptionUnion shrinks to just
 * 2.
 */
using System.Linq;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
using Xunit;

namespace UniLock.Tests.Server
{
    public class SubscriptionCalculatorTests
    {
        [Fact]
        public void UnsubscribingAListLeavesOnlyTheOtherConnectionsSubscriptions()
        {
            var calculator = new SubscriptionCalculator();
            calculator.SubscribeToChangeEvent("a", new long[] { 1, 2 });
            calculator.SubscribeToChangeEvent("b", new long[] { 2 });

            calculator.UnsubscribeSubscription("a", new long[] { 1, 2 });

            Assert.Equal(new[] { "b" }, calculator.GetSubscribedClients(2).ToArray());
            Assert.Empty(calculator.GetSubscribedClients(1));
            Assert.Equal(new long[] { 2 }, calculator.SubscriptionUnion.ToArray());
        }
    }
}
