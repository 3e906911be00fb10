/*
 * Maps a service-started log entry to its Web API form. The build number stored as DB_Revision
 * becomes the DTO's only number, typed ProgramBuild. The workstation name appears as the client
 * machine string.
 */
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class ServiceStartLogDtoTests
    {
        // The entry ServerController.LogServiceStarted writes, as GET /logs hands it to the mapper.
        [Fact]
        public void ServiceStartEntryMapsToALogDtoWithItsBuildAndMachine()
        {
            // ProgramRevision and ServiceID are also set, yet only DB_Revision is expected among
            // the DTO's numbers.
            var log = new dbLogEntry(PollingLogNumber.Service_Started) { ProgramRevision = "2024-05-06" };
            log.SetNumberValue(ElementNumberValues.DB_Revision, 812);
            log.SetNumberValue(ElementNumberValues.ServiceID, 32);
            log.SetStringValue(ElementStringValues.WorkstationFullName, "SRV1");

            var dto = new LogDtoMapper(null).MapToDto(log, false);

            Assert.Equal(WebAPILogType.System_PollerServiceStarted, dto.Type);
            // Single also proves that the ServiceID element is not passed on as a number.
            Assert.Equal(812, dto.Numbers.Single().Value);
            Assert.Equal(WebAPILogNumberType.ProgramBuild, dto.Numbers.Single().Type);
            Assert.Contains(dto.Strings, s => s.Type == WebAPILogStringType.ClientMachineName);
        }
    }
}
