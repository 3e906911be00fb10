using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The server's object caches: a calendar is found by its name, and an object lacking one of its
    /// secondary keys is still cached whole.
    /// </summary>
    public class CacheKeyTests
    {
        [Fact]
        public void ASpecialDayCalendarIsFoundInItsCacheByName()
        {
            var cache = new SpecialDayCalendarCache();
            cache.AddOrUpdate(new SpecialDayCalendar { OID = 12, Guid = Guid.NewGuid(), ObjectName = "Helligdage" });

            // SpecialDayCalendarManipulator.Load by name asks the cache first.
            Assert.True(cache.TryGet("Helligdage", DaoUniqueField.Name, out var calendar));
            Assert.Equal(12, calendar.OID);
        }

        [Fact]
        public void AnOperatorWithoutALoginNameIsCachedAndFoundByItsOid()
        {
            var cache = new OperatorCache();
            var loaded = new DomOperator { Guid = Guid.NewGuid(), OID = 7, ObjectName = "Bo" };

            cache.AddOrUpdate(loaded);

            Assert.True(cache.TryGet(7L, out var found));
            Assert.Equal(loaded.Guid, found.Guid);
        }
    }
}
