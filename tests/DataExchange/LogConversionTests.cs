/*
 * Converts one old-format access log entry with ConvertLogEntry.ConvertLog and checks the field
 * mapping. Log number 3 becomes PollingLogNumber 3, Uint2 and String1 become the control point OID
 * and name, Uint3 and String2 the person, Uint5 the PRS_Carrier number, and IsAlarm the Alarm
 * type.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.ConvertLogDatabase;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    // The log database maintenance: an entry of the old log table becomes an entry of the new one.
    public class LogConversionTests
    {
        [Fact]
        public void OldAccessLogKeepsItsControlPointPersonAndAlarm()
        {
            // Flags 0x3 sets the two lowest bits; the test only checks that PSS_CardClosesLock
            // then reads true.
            var old = new LogEntryOldFormat
            {
                LogNumber = 3,
                PcDateTime = new DateTime(2017, 5, 4, 10, 0, 0),
                Flags = 0x3,
                Uint2 = 12,
                Uint3 = 77,
                Uint5 = 5,
                String1 = "Door",
                String2 = "Smith",
                IsAlarm = true
            };

            // The result is cast to dbLogEntry; any other type would throw InvalidCastException.
            var converted = (dbLogEntry)ConvertLogEntry.ConvertLog(old);

            Assert.Equal((PollingLogNumber)3, converted.LogNumber);
            Assert.Equal(old.PcDateTime, converted.PcDateTime);
            Assert.Equal(12, converted.ControlPointOid);
            Assert.Equal("Door", converted.ControlPointName);
            Assert.Equal(77, converted.PersonOid);
            Assert.Equal("Smith", converted.PersonName);
            Assert.Equal(5, converted.GetNumberValue(ElementNumberValues.PRS_Carrier));
            Assert.True(converted.GetBoolValue(ElementBoolValues.PSS_CardClosesLock));
            Assert.Equal(AlarmTypes.Alarm, converted.AlarmType);
        }
    }
}
