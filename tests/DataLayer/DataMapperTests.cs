/*
 * Round-trips values through three of the server's entity mappers: a person group membership,
 * operator settings and a data exchange resource. Each test maps an entity to its domain object
 * and back, or the reverse, and checks that a null, a removed value or the element numbering
 * survives. Mappers that are not public are created and called through reflection, using the
 * server assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonGroupMembershipRepository;
using Xunit;

namespace UniLock.Tests.DataLayer
{
    /// <summary>The data layer's entity mappers: what a stored row reads as and what is written back.</summary>
    public class DataMapperTests
    {
        /// <summary>
        /// The assembly in which the non-public mapper and entity types are looked up by full name.
        /// </summary>
        private static readonly Assembly Server = typeof(DataRepositoryMssql).Assembly;

        [Fact]
        public void AMembershipWithoutSharedExceptionPeriodIsSavedBackWithoutOne()
        {
            var mapper = new PersonGroupMembershipMapper();
            var stored = new PersonGroupMembershipRepository.efPersonGroupMembershipContainer
            {
                PersonGroupMembership = new efPersonGroupMembership { Person_OID = 5, PersonGroup_OID = 7, SharedExceptionPeriod_OID = null }
            };

            // Maps the entity to a domain model and straight back into a new entity.
            var saved = mapper.MapToEntityObject(mapper.MapToDomainModel(stored));

            // The null must stay null, not turn into 0 or any other OID.
            Assert.Null(saved.PersonGroupMembership.SharedExceptionPeriod_OID);
        }

        [Fact]
        public void OperatorSettingsKeepTheirDoubleValuesWhenSavedAndDropThemWhenRemoved()
        {
            Type mapperType = Server.GetType("Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSettings.OperatorSettingsMapper");
            // Passing true lets Activator use a non-public constructor.
            object mapper = Activator.CreateInstance(mapperType, true);
            object entity = Activator.CreateInstance(Server.GetType("Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.efOperatorSetting"), true);
            // Save writes a domain object into the given entity, and load reads one back from it.
            MethodInfo save = mapperType.GetMethod("MapToEntityObject");
            MethodInfo load = mapperType.GetMethod("MapToDomainModel");

            var settings = new OperatorSettings { WindowNumber = 3 };
            settings.SetDoubleValue("PersonGrid", "Zoom", 1.5);
            // Both saves use the same entity, so the second save writes over what the first wrote.
            save.Invoke(mapper, new[] { entity, settings });
            var reloaded = (OperatorSettings)load.Invoke(mapper, new[] { entity });
            // 1.5 is read back under the same object and element names, PersonGrid and Zoom.
            Assert.Equal(1.5, reloaded.Objects["PersonGrid"].DoubleElements["Zoom"]);

            var withoutDouble = new OperatorSettings { WindowNumber = 3 };
            withoutDouble.SetBoolValue("PersonGrid", "Visible", true);
            save.Invoke(mapper, new[] { entity, withoutDouble });
            reloaded = (OperatorSettings)load.Invoke(mapper, new[] { entity });
            // The second save has no double under PersonGrid, so the Zoom written earlier must be
            // gone from the entity rather than kept from the first save.
            Assert.Empty(reloaded.Objects["PersonGrid"].DoubleElements);
        }

        [Fact]
        public void AResourceLoadedAndSavedAgainKeepsItsElementsInNumberOrder()
        {
            Type mapperType = Server.GetType("Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters.DataExchangeInternalResourceMapper");
            object mapper = Activator.CreateInstance(mapperType, true);
            // A new Guid on each run; only the element lists are checked.
            var stored = new efDataExchangeResources { Guid = Guid.NewGuid(), Name = "Doors" };
            // The rows come from the database in another order than their numbers.
            stored.LongElements.Add(new efDataExchangeResourceLongElements { Number = 1, Value = 200 });
            stored.LongElements.Add(new efDataExchangeResourceLongElements { Number = 0, Value = 100 });
            stored.StringElements.Add(new efDataExchangeResourceStringElements { Number = 1, Value = "second" });
            stored.StringElements.Add(new efDataExchangeResourceStringElements { Number = 0, Value = "first" });

            // GetMethod with parameter types picks this exact overload of MapToDomainObject.
            var resource = (DomDataExchangeResource)mapperType.GetMethod("MapToDomainObject", new[] { typeof(efDataExchangeResources) }).Invoke(mapper, new object[] { stored });
            var saved = new efDataExchangeResources();
            mapperType.GetMethod("MapToEntityObject", new[] { typeof(DomDataExchangeResource), typeof(efDataExchangeResources) }).Invoke(mapper, new object[] { resource, saved });

            // Sorted by Number before comparing, so the check is that each value stays with its
            // number (0→100, 1→200) and not on the list order.
            Assert.Equal(new long?[] { 100, 200 }, saved.LongElements.OrderBy(e => e.Number).Select(e => e.Value));
            Assert.Equal(new[] { "first", "second" }, saved.StringElements.OrderBy(e => e.Number).Select(e => e.Value));
        }
    }
}
