/*
 * Exercises the Web API server layer piece by piece without hosting it: controllers, data
 * accessors, DTO mappers and validators, the SignalR area hub, and JSON and data contract round
 * trips. Dependencies are replaced by Fake.Create objects. Their named answers record arguments,
 * fill out parameters through the argument array and return chosen database results. Data
 * accessors get the request context from ActionContext and the utility fake from Utility before
 * their calls. Each test builds its own objects, so the tests share no state and need no order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Results;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin;
using Newtonsoft.Json;
using Owin;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogEntryFactory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Alarm;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Log;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.PersonGroup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Gateway;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SecurityLevelTimeTable;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.TimeTable;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.ControlPointDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.GatewayDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorAreaDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonGroupDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SecurityLevelTimeTableDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.TimeTableDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DASConfigValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs.GroupAccessRightDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.WebApi
{
    public class WebApiTests
    {
        /// <summary>
        /// Answers are keyed by member name; null gives a fake with no chosen answers.
        /// </summary>
        private static IDataAccessUtilityClass Utility(Dictionary<string, Func<object[], object>> answers = null) => Fake.Create<IDataAccessUtilityClass>(answers);

        /// <summary>The accessor's request context as the Web API sets it for a call.</summary>
        private static HttpActionContext ActionContext()
        {
            var request = new HttpRequestMessage();
            // The request carries an OWIN context with an empty environment, and the principal's
            // ClaimsIdentity has no authentication type, so it counts as not authenticated.
            request.SetOwinContext(new OwinContext(new Dictionary<string, object>()));
            return new HttpActionContext { ControllerContext = new HttpControllerContext { Request = request, RequestContext = new System.Web.Http.Controllers.HttpRequestContext { Principal = new ClaimsPrincipal(new ClaimsIdentity()) } } };
        }

        [Fact]
        public void AlarmsAreAnEmptyListWhenTheLogHandlerHasNone()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "https://localhost/api/v1/logging/alarm");
            // Web API response creation needs an HttpConfiguration on the request, so one is set
            // before the controller builds its response.
            request.SetConfiguration(new HttpConfiguration());
            var controller = new AlarmController(Fake.Create<IAlarmDataAccessor>(null)) { Request = request };

            var response = ((ResponseMessageResult)controller.Get()).Response;

            // A fake accessor with no answers yields no alarms, and the controller still sends the
            // count header as 0 and an empty LogDto list, not a null body.
            Assert.Equal("0", response.Headers.GetValues("TotalRecordCount").Single());
            Assert.Empty((List<LogDto>)((ObjectContent)response.Content).Value);
        }

        [Fact]
        public void APostponeTimeReadFromTheDatabaseIsSentInMinutesAndWrittenBackUnchanged()
        {
            var mapper = new ControlPointDtoMapper(Utility());
            var stored = new dbAlarmSetup { Koebetid = 300, UdlaeserFunktion = (byte)OutReaderFunction.LukOgReetableFunktion };

            var dto = (DASConfigurationDto)mapper.MapToDASConfigDto(stored);
            string json = JsonConvert.SerializeObject(dto.TimeConfiguration);
            var sentBack = JsonConvert.DeserializeObject<TimeConfigurationDto>(json);

            // Koebetid is kept in seconds: 300 seconds go out as 5 minutes, and 5 minutes sent
            // back through JSON are stored again as 300.
            Assert.Equal(5, dto.TimeConfiguration.PostponeMinutes);
            Assert.Equal(300, mapper.MapToDbAlarmsetup(new dbAlarmSetup(), new DASConfigurationDto { TimeConfiguration = sentBack }, false).Koebetid);
        }

        [Fact]
        public void APostponeTimeAboveFiveHoursFailsTheRangeCheck()
        {
            var dto = JsonConvert.DeserializeObject<TimeConfigurationDto>("{\"PostponeMinutes\":600}");

            // 600 minutes is ten hours, past the five-hour range; validateAllProperties must be
            // true, or TryValidateObject checks only Required attributes.
            Assert.False(Validator.TryValidateObject(dto, new ValidationContext(dto), new List<ValidationResult>(), true));
        }

        [Fact]
        public void APreAlarmWithoutAnOutputSectionIsValidated()
        {
            var result = new PreAlarmDtoValidator().Validate(new PreAlarmDto());

            // An empty PreAlarmDto has no output section, and the validator must not raise an
            // error on any property whose name starts with Output.
            Assert.DoesNotContain(result.Errors, e => e.PropertyName.StartsWith("Output"));
        }

        [Fact]
        public void AGroupAccessRightOnASharedExceptionThatIsNotGivenIsAValidationError()
        {
            var validity = new GroupAccessRightValidityDto { Enabled = true, UseSharedException = true };
            var person = new PersonDto { GroupAccessRights = new[] { new GroupAccessRightDto { PersonGroup = new ObjectReferenceDto { Guid = Guid.NewGuid() }, ValidityPeriods = validity } } };

            var result = new PersonDtoValidator().Validate(person);
            var missing = new List<ValidationResult>();

            // The person validator leaves the missing shared exception alone; the data annotations
            // on the validity DTO catch it instead and report SharedException as the failing
            // member.
            Assert.DoesNotContain(result.Errors, e => e.PropertyName.Contains("SharedException"));
            Assert.False(Validator.TryValidateObject(validity, new ValidationContext(validity), missing, true));
            Assert.Contains(missing, r => r.MemberNames.Contains(nameof(GroupAccessRightValidityDto.SharedException)));
        }

        [Theory]
        [InlineData("log", WebAPILogType.System_ResourcesLow_LogDB, PollingLogNumber.PollingLog_LowResourcesLogDB)]
        [InlineData("data", WebAPILogType.System_ResourcesLow_DataDB, PollingLogNumber.PollingLog_LowResourcesDataDB)]
        public void ALowDatabaseLogIsSearchedAndReportedForItsOwnDatabase(string database, WebAPILogType type, PollingLogNumber number)
        {
            var factory = new ActivityLogPCFactory(null, null);
            // Writes the low-resources entry for the database under test, so its type must map
            // back to the same WebAPILogType.
            dbLogEntry written = database == "log" ? factory.CreateLogSystemResourcesLowLogDB(4) : factory.CreateLogSystemResourcesLowDataDB(4);
            List<PollingLogNumber> asked = null;
            var loader = Fake.Create<ILogEntryLoaderWebAPI>(new Dictionary<string, Func<object[], object>>
            {
                ["LoadFilteredLogEntries"] = a => { asked = ((WebAPILogFilterParams)a[0]).LogTypes.ToList(); return Task.FromResult(new List<dbLogEntry> { written }); }
            });
            // TryGetQueryParam has an out parameter, filled through a[2]: the type name for the
            // LogType key and null for any other key, with true returned only when a value was
            // set.
            var utility = Utility(new Dictionary<string, Func<object[], object>> { ["TryGetQueryParam"] = a => { a[2] = (string)a[1] == "LogType" ? type.ToString() : null; return a[2] != null; } });

            // LoadLogsPaged gets the same LogType query pair; .Result blocks until the loader's
            // task completes.
            var logs = new LogDataAccessor(loader, new LogDtoMapper(null), Fake.Create<IULObjectManipulator>(null), utility).LoadLogsPaged(new[] { new KeyValuePair<string, string>("LogType", type.ToString()) }).Result;

            // The Web API log type must turn into exactly the polling log number of its own
            // database, and the entry must map back to the Web API type.
            Assert.Equal(number, Assert.Single(asked));
            Assert.Equal(type, Assert.Single(logs).Type);
        }

        [Fact]
        public void AGroupUpdateStopsWhenTheMembersCannotBeLoaded()
        {
            bool saved = false;
            // Load fills its two out parameters with group 5 and no access rights and succeeds;
            // LoadPersonsInGroup fails; Save only records that it was reached.
            var groups = Fake.Create<IGroupManipulator>(new Dictionary<string, Func<object[], object>>
            {
                ["Load"] = a => { a[0] = new dbPersonGruppe { OID = 5 }; a[1] = new List<dbGroupControlPointAccessRight>(); return UniLockDBResult.OK; },
                ["LoadPersonsInGroup"] = a => { a[1] = new List<long>(); return UniLockDBResult.Error; },
                ["Save"] = a => { saved = true; return UniLockDBResult.OK; }
            });
            // The accessor is given the request context the Web API would set for the call.
            var accessor = new PersonGroupDataAccessor(groups, Fake.Create<IPersonGroupDtoMapper>(null), Fake.Create<IULObjectManipulator>(null), Utility(), null) { ActionContext = ActionContext() };

            var result = accessor.Update(new PersonGroupDto(), Guid.NewGuid());

            Assert.False(saved);
            // A failed member load must stop the update before Save and come back as an error
            // item.
            Assert.NotNull(result.ErrorItem);
        }

        [Fact]
        public void DeletingASecurityLevelTimetableInUseReportsIt()
        {
            var timetables = Fake.Create<ISecurityLevelTimetableManipulator>(new Dictionary<string, Func<object[], object>>
            {
                ["Delete"] = a => new UniLockDBResult(UniLockDBResultEnums.ObjectInUse, "", "")
            });
            // GetObjectIdentifier resolves any GUID to itself with OID 77, so the GUID passed to
            // Delete resolves to an object.
            var utility = Utility(new Dictionary<string, Func<object[], object>> { ["GetObjectIdentifier"] = a => new ObjectIdentifiers { Guid = (Guid)a[0], Oid = 77 } });
            var accessor = new SecurityLevelTimeTableDataAccessor(timetables, Fake.Create<ISecurityLevelTimeTableDtoMapper>(null), Fake.Create<IULObjectManipulator>(null), utility, null) { ActionContext = ActionContext() };

            var result = accessor.Delete(Guid.NewGuid());

            // The database's ObjectInUse result comes back as the Web API's ObjectInUse error
            // code.
            Assert.Equal(Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent.ErrorCodes.ObjectInUse, result.ErrorItem.ErrorType);
        }

        [Fact]
        public void DeletingAGatewayInUseReportsIt()
        {
            var gateways = Fake.Create<IGatewayManipulator>(new Dictionary<string, Func<object[], object>>
            {
                ["Delete"] = a => new UniLockDBResult(UniLockDBResultEnums.ObjectIsStillInUse, "", "")
            });
            var utility = Utility(new Dictionary<string, Func<object[], object>> { ["GetObjectIdentifier"] = a => new ObjectIdentifiers { Guid = (Guid)a[0], Oid = 78 } });
            var accessor = new GatewayDataAccessor(gateways, Fake.Create<IGatewayDtoMapper>(null), Fake.Create<IULObjectManipulator>(null), utility, null) { ActionContext = ActionContext() };

            var result = accessor.Delete(Guid.NewGuid());

            // ObjectIsStillInUse from the gateway manipulator maps to the same ObjectInUse error
            // code as ObjectInUse does.
            Assert.Equal(Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent.ErrorCodes.ObjectInUse, result.ErrorItem.ErrorType);
        }

        [Fact]
        public void DeletingATimetableInUseReportsIt()
        {
            var timetables = Fake.Create<ITimetableManipulator>(new Dictionary<string, Func<object[], object>>
            {
                ["Delete"] = a => new UniLockDBResult(UniLockDBResultEnums.ObjectIsStillInUse, "", "")
            });
            var utility = Utility(new Dictionary<string, Func<object[], object>> { ["GetObjectIdentifier"] = a => new ObjectIdentifiers { Guid = (Guid)a[0], Oid = 79 } });
            var accessor = new TimeTableDataAccessor(timetables, Fake.Create<ITimeTableDtoMapper>(null), Fake.Create<IULObjectManipulator>(null), utility, null) { ActionContext = ActionContext() };

            var result = accessor.Delete(Guid.NewGuid());

            // Timetables too turn ObjectIsStillInUse into the ObjectInUse error code.
            Assert.Equal(Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent.ErrorCodes.ObjectInUse, result.ErrorItem.ErrorType);
        }

        [Fact]
        public void AnAreaSubscribedByGuidIsUnsubscribedByTheSameGuid()
        {
            var area = Guid.NewGuid();
            var clients = new ClientManager(new SubscriptionCalculator());
            // Any GUID converts to OID 4711, so the area's subscription is kept under that OID.
            var utility = Utility(new Dictionary<string, Func<object[], object>> { ["FromGuidToOid"] = a => 4711L });
            var hub = new AreaOperationHubInstance(Fake.Create<IOperationAreaDtoMapper>(null), Fake.Create<INotificationService>(null), utility, clients);
            // A non-empty authentication type makes the identity authenticated, and the Name claim
            // gives it a user name.
            var user = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "jens") }, "Basic"));
            // get_User is the getter of the request's User property; conn-1 is the connection ID
            // used for every hub call below.
            var context = new HubCallerContext(Fake.Create<Microsoft.AspNet.SignalR.IRequest>(new Dictionary<string, Func<object[], object>> { ["get_User"] = a => user }), "conn-1");
            hub.OnConnected(context).Wait();

            hub.SubscribeToId(context, area, WebAPIUniLockObjectType.Area);
            hub.UnsubscribeFromId(context, area);

            // Unsubscribing by the same GUID must remove the subscription it made, leaving no
            // client for OID 4711.
            Assert.Empty(clients.GetSubscribedClients(4711L));
        }

        [Fact]
        public void AnUpdatedTimetableExceptionWithoutPeriodsKeepsItsStoredPeriods()
        {
            var stored = new TimetableException { Priority = 1 };
            // The stored exception holds one period, named Sommer.
            stored.ExceptionContainer.Add(new dbException { PeriodBegin = new DateTime(2026, 7, 1), PeriodEnd = new DateTime(2026, 7, 31), PeriodName = "Sommer" });

            // The DTO carries no periods, so the stored Sommer period must survive the mapping of
            // the other fields.
            var mapped = new TimeTableDtoMapper(Utility()).MapTodbTidstabelUndtagelse(new TimeTableExceptionDto { Priority = 0, Name = "Ferie", Function = WebAPITimeTableExceptionFunction.On }, stored, 9);

            Assert.Equal("Sommer", mapped.ExceptionContainer.Elements.Single().PeriodName);
        }

        [Fact]
        public void AnUpdatedSecurityLevelExceptionWithoutPeriodsKeepsItsStoredPeriods()
        {
            var stored = new TimetableException { Priority = 1 };
            stored.ExceptionContainer.Add(new dbException { PeriodBegin = new DateTime(2026, 7, 1), PeriodEnd = new DateTime(2026, 7, 31), PeriodName = "Sommer" });

            // As for normal timetables, an exception DTO with no periods keeps its one stored
            // period.
            var mapped = new SecurityLevelTimeTableDtoMapper(Utility()).MapTodbTidstabelUndtagelse(new SecurityLevelTimeTableExceptionDto { Priority = 0, Name = "Ferie" }, stored, 9);

            Assert.Equal("Sommer", mapped.ExceptionContainer.Elements.Single().PeriodName);
        }

        [Fact]
        public void TwoPeriodsOverTheSameDaysAreAnOverlap()
        {
            var timetable = new TimeTableDto
            {
                TimePeriods = new[]
                {
                    new TimePeriodDto { Start = "08:00", StartDay = WebAPISpecialDayType.Monday, End = "17:00", EndDay = WebAPISpecialDayType.Wednesday },
                    new TimePeriodDto { Start = "09:00", StartDay = WebAPISpecialDayType.Monday, End = "18:00", EndDay = WebAPISpecialDayType.Wednesday }
                }
            };

            // Both periods run from Monday to Wednesday, so they overlap from Monday 09:00 to
            // Wednesday 17:00, and the validator must reject the timetable.
            Assert.False(new TimeTableDtoValidator().Validate(timetable).IsValid);
        }

        [Fact]
        public void APollingTimeWithADashSeparatorIsRead()
        {
            var polling = JsonConvert.DeserializeObject<GatewayPollingDto>("{\"Interval\":\"01-30\",\"StartTime\":\"06-00\",\"EndTime\":\"22-15\"}");

            // A dash separates hours and minutes as a colon would: 01-30 is 1 h 30 min, and 22-15
            // is 22:15.
            Assert.Equal(new TimeSpan(1, 30, 0), polling.Intervaldata);
            Assert.Equal(new TimeSpan(22, 15, 0), polling.Enddata);
        }

        [Fact]
        public void ATimetablePeriodWithADashSeparatorIsRead()
        {
            var period = JsonConvert.DeserializeObject<TimePeriodDto>("{\"Start\":\"08-30\",\"End\":\"16-45\"}");

            // The same dash form is read for timetable periods: 08-30 is 08:30 and 16-45 is 16:45.
            Assert.Equal(new TimeSpan(8, 30, 0), period.Startdata);
            Assert.Equal(new TimeSpan(16, 45, 0), period.Enddata);
        }

        [Fact]
        public void APollingTimeStoredOnTheTwentyNinthOfFebruaryIsMapped()
        {
            // The editor stores the polling start with the date it was picked on.
            var stored = new Gateway { PollingStartTime = new DateTime(2024, 2, 29, 7, 0, 0), PollingEndTime = new DateTime(2200, 1, 1, 22, 0, 0), PollingIntervalTime = new DateTime(2200, 1, 1, 1, 0, 0) };
            // The DTO asks for a start of 08:15, which differs from the stored 07:00.
            var dto = new GatewayDto { Device = new GatewayDeviceDto { DeviceType = WebAPIGatewayDeviceType.CV72V2 }, Polling = new GatewayPollingDto { StartTime = "08:15", EndTime = "22:00", Interval = "01:00" } };

            // Only the time of day is checked, so the new start 08:15 must be taken over whatever
            // date the stored value had.
            var mapped = new GatewayDtoMapper(Utility()).MapToGateway(dto, stored, false);

            Assert.Equal(new TimeSpan(8, 15, 0), mapped.PollingStartTime.TimeOfDay);
        }

        [Fact]
        public void EveryDeviceStatusIsSerializedAsADeviceStatus()
        {
            // The serializer is made for the base type; each derived DTO must be a known type of
            // it, or DataContractSerializer throws when writing it.
            var serializer = new DataContractSerializer(typeof(DeviceStatusDto));
            foreach (var device in new DeviceStatusDto[] { new DeviceModemDto(), new DeviceCV10Dto(), new DeviceCV12Dto(), new DeviceCV17Dto(), new DeviceCV61Dto(), new DeviceCV72Dto() })
            {
                using (var stream = new MemoryStream())
                {
                    serializer.WriteObject(stream, device);
                    // Rewinds the stream so ReadObject starts at the written XML.
                    stream.Position = 0;

                    // Reading back must give the derived type, not just a DeviceStatusDto.
                    Assert.IsType(device.GetType(), serializer.ReadObject(stream));
                }
            }
        }

        [Fact]
        public void AReceivedFirmwareRevisionIsKept()
        {
            var device = JsonConvert.DeserializeObject<DeviceFirmwareDto>("{\"Name\":\"CV17\",\"Revision\":\"2020-03-01\"}");
            var controlPoint = JsonConvert.DeserializeObject<Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs.FirmwareInformationDto>("{\"Name\":\"LS10\",\"Revision\":\"2020-03-01\"}");

            // The revision string is kept exactly as received for both the device firmware DTO and
            // the control point firmware DTO.
            Assert.Equal("2020-03-01", device.Revision);
            Assert.Equal("2020-03-01", controlPoint.Revision);
        }
    }
}
