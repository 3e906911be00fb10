/*
 * Checks that a timetable exception and a security-level timetable exception sent with a shared
 * period end up with that period's OID. A fake object store answers GetObjectIdentifiers with one
 * shared period, and DataAccessUtilityClass is built over it. Both DTO mappers get that utility
 * and resolve the period's Guid from an ObjectReferenceDto to the stored OID.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SecurityLevelTimeTableDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.TimeTableDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;
using UniLock.Tests.Commands;
using UniLock.Tests.ServerPoller;
using Xunit;

namespace UniLock.Tests.WebApi
{
    public class WebApiSharedExceptionTests
    {
        /// <summary>
        /// A timetable exception and a security-level timetable exception sent through the Web API with
        /// a shared exception period keep that period: the Web API's data utility finds it among the
        /// shared exception periods, as the object store lists them (as PersonRouteTests builds it).
        /// </summary>
        [Fact]
        public void AnExceptionSentWithASharedPeriodKeepsThePeriod()
        {
            // The period's OID is base OID of UndtagelsesPeriode plus 2, so it lies within that
            // object type. Only the Guid is sent in the DTO; the OID is what must come back.
            var shared = new ObjectIdentifiers { Guid = Guid.NewGuid(), Oid = UniLockOID.GetBaseOID(UniLockObjectType.UndtagelsesPeriode) + 2, Name = "Sommerferie" };
            var store = Fake.Create<IULObjectManipulatorServer>(new Dictionary<string, Func<object[], object>>
            {
                ["GetObjectIdentifiers"] = a => { a[0] = (UniLockObjectType)a[1] == UniLockObjectType.UndtagelsesPeriode ? new[] { shared } : null; return UniLockDBResult.OK; }
            });
            // The same fake store serves both the general manipulator and the utility directly;
            // the manipulator's other dependency is a NullProxy.
            var utility = new DataAccessUtilityClass(new GeneralObjectManipulator(NullProxy<IDomObjectManipulator>.Create(), store), store, null, null);
            // The reference carries only the Guid and the Web API type SharedException; turning it
            // into an OID is the mappers' job.
            var reference = new ObjectReferenceDto(shared.Guid, WebAPIUniLockObjectType.SharedException);
            // Owning timetable OID, base OID of Tidstabel plus 7; it is not looked up.
            long timetable = UniLockOID.GetBaseOID(UniLockObjectType.Tidstabel) + 7;

            // UseSharedException set to true makes the mapper take the period from
            // SharedException; Function On is set for the timetable DTO, while the security-level
            // DTO below has no such field.
            var exception = new TimeTableDtoMapper(utility).MapTodbTidstabelUndtagelse(
                new TimeTableExceptionDto { Priority = 1, UseSharedException = true, SharedException = reference, Function = WebAPITimeTableExceptionFunction.On },
                new TimetableException(), timetable);
            var levelException = new SecurityLevelTimeTableDtoMapper(utility).MapTodbTidstabelUndtagelse(
                new SecurityLevelTimeTableExceptionDto { Priority = 1, UseSharedException = true, SharedException = reference },
                new TimetableException(), timetable);

            // Equal OIDs show that the Guid was resolved through GetObjectIdentifiers.
            Assert.Equal(shared.Oid, exception.PeriodOid);
            Assert.Equal(shared.Oid, levelException.PeriodOid);
        }
    }
}
