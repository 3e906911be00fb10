/*
 * Checks that converting a log entry from the old format keeps its fields. The control point time
 * must survive, the two numeric values must become the control point and person OIDs, and the two
 * strings must become their names. The alarm flag must become the Alarm type.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.ConvertLogDatabase;
using Xunit;

namespace UniLock.Tests.Maintenance
{
    public class ConvertLogEntryTests
    {
        [Fact]
        public void AnOldAccessLogKeepsItsControlPointPersonAndAlarm()
        {
            // PcDateTime differs from KPunktDateTime by two seconds, so the first assertion shows
            // that the control point time comes from the latter.
            var old = new LogEntryOldFormat
            {
                LogNumber = 3,
                PcDateTime = new DateTime(2017, 5, 1, 8, 0, 0),
                KPunktDateTime = new DateTime(2017, 5, 1, 7, 59, 58),
                Uint2 = 41,
                Uint3 = 7,
                String1 = "Main door",
                String2 = "Jens Hansen",
                IsAlarm = true
            };

            // ConvertLog returns a wider type, and this cast fails unless the result is a
            // dbLogEntry.
            var converted = (dbLogEntry)ConvertLogEntry.ConvertLog(old);

            Assert.Equal(new DateTime(2017, 5, 1, 7, 59, 58), converted.ControlPointDateTime);
            Assert.Equal(41L, converted.ControlPointOid);
            Assert.Equal("Main door", converted.ControlPointName);
            Assert.Equal(7L, converted.PersonOid);
            Assert.Equal("Jens Hansen", converted.PersonName);
            Assert.Equal(AlarmTypes.Alarm, converted.AlarmType);
        }
    }
}
