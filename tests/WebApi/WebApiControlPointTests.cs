/*
 * Checks how the Web API's control point mapper converts between stored records and DTOs: the
 * device type it reports, the special timetables it fills in when a new control point has none,
 * how a forced security level update merges with what is already stored, and how a yellow LED
 * value converted from the old database reads back. Each test builds its own mapper and records,
 * calls one mapper method and asserts on the result, so no test depends on another.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.ControlPointDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.WebApi
{
    /// <summary>The Web API's control point mapper, over the Web API's data access with no objects behind it.</summary>
    public class WebApiControlPointTests
    {
        private static ControlPointDtoMapper Mapper() => new ControlPointDtoMapper(Fake.Create<IDataAccessUtilityClass>(null));

        [Fact]
        public void AControlPointReadThroughTheWebApiIsAnLS10()
        {
            // One above the base OID for control points, so the OID falls in the control point
            // range.
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1;
            var controlPoint = new dbKPunkt { OID = oid, ObjectName = "Indgang" };
            // An exit reader function the Web API names (WebAPIOutReaderFunctionalityMapper).
            var alarmSetup = new dbAlarmSetup { UdlaeserFunktion = (byte)OutReaderFunction.LukOgReetableFunktion };

            // The log setup, the dictionary and the forced level list are all empty, so the
            // asserted device type rests on the alarm setup's reader function.
            var dto = Mapper().MapToDto(controlPoint, new dbLogOpsaetning(), new Dictionary<ushort, long>(), alarmSetup, new List<dbForcedSecurityLevelSetup>());

            Assert.Equal(WebAPIDeviceType.LS10, dto.Device.DeviceType);
        }

        [Fact]
        public void AControlPointCreatedWithoutTimetablesGetsTheSpecialTimetables()
        {
            var mapper = Mapper();
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1;

            // Nothing stored and nothing sent; the expected result is the special timetables, not
            // a zero OID.
            var alarmSetup = mapper.MapToDbAlarmsetup(null, null, true);
            // No stored outputs and one sent output numbered 1 with no timetable, so outputs[0] is
            // that new output.
            var outputs = mapper.MapToDbOutputSetup(oid, new List<dbOutputOpsaetning>(), new[] { new OutputDto { Number = 1 } });

            Assert.Equal((long)SpecialTimetables.NeverTimetable, alarmSetup.BagstopperTidstabel_OID);
            Assert.Equal((long)SpecialTimetables.AlwaysTimetable, alarmSetup.ArbejdsTidstabel_OID);
            Assert.Equal((long)SpecialTimetables.NoneTimetable, outputs[0].TidsstyringsTidstabel_OID);
        }

        [Fact]
        public void AForcedSecurityLevelSentWithoutItsInputKeepsTheStoredInput()
        {
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1;
            // Stored setup 0 has input 3 enabled; the DTO below has the same number 0 but carries
            // no input, so the two are paired by number.
            var stored = new List<dbForcedSecurityLevelSetup> { new dbForcedSecurityLevelSetup { SetupId = 0, Input = 3, InputEnabled = true } };

            var levels = Mapper().MapToDbForcedSecurityLevelSetup(oid, stored, new[] { new ForcedSecurityLevelDto { Number = 0, SecurityLevel = WebAPISecurityLevelType.Level_20 } });

            // Level_20 on the Web API side is expected to be stored as SikkerhedsNiveau_2.
            Assert.Equal((int)SecurityLevelType.SikkerhedsNiveau_2, levels[0].SecurityLevel);
            Assert.Equal(3, levels[0].Input);
            Assert.True(levels[0].InputEnabled);
        }

        [Fact]
        public void AYellowLedSettingConvertedFromTheOldDatabaseIsReadBack()
        {
            // The old database's "shown permanently" as the conversion writes it into the XML
            // (DatabaseImportMethods) and the XML import stores it (XmlImport.ControlPoints.cs).
            Assert.True("DEACTIVATED".TryGetParsedEnumValue(out YellowLEDFunction converted));
            // The parsed enum is cast to byte to fit GulLysdiodeStatus; the reader function
            // matches the first test's.
            var alarmSetup = new dbAlarmSetup { GulLysdiodeStatus = (byte)converted, UdlaeserFunktion = (byte)OutReaderFunction.LukOgReetableFunktion };

            // The result is cast to DASConfigurationDto to reach ReaderDASIndicator; the converted
            // value must read back as ShowAlways.
            Assert.Equal(WebAPIYellowLEDFunction.ShowAlways, ((DASConfigurationDto)Mapper().MapToDASConfigDto(alarmSetup)).ReaderDASIndicator);
        }
    }
}
