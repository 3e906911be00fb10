/*
 * Checks three things. Reading an Intel HEX file rejects a record whose checksum is off. An older
 * controller's legacy timetable checksum is flagged even when the sum overflows 16 bits. The first
 * daily backup falls at the next backup time rather than a day later. ReadHex writes a one-record
 * file to a temporary path, reads it and deletes it again.
 */
using System;
using System.IO;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.FilesAndFolders;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Xunit;

namespace UniLock.Tests.Types
{
    public class FirmwareAndSchedulingTests
    {
        private static FirmwareFileResult ReadHex(string dataRecord, out IntelHexFile hexFile)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".hex");
            // The record is followed by the standard end-of-file record, which makes the file
            // complete.
            File.WriteAllText(path, dataRecord + "\r\n:00000001FF\r\n");
            try
            {
                hexFile = new IntelHexFile(path);
                return hexFile.ReadFile();
            }
            finally
            {
                // The file is deleted even when reading throws; hexFile keeps what it read.
                File.Delete(path);
            }
        }

        [Fact]
        public void HexFileWithAWrongRecordChecksumIsNotReadAsGood()
        {
            // Two data bytes at 0x0010: the record sums to 0x15, so its checksum must be 0xEB.
            Assert.Equal(HexFileResultNumber.NoError, ReadHex(":020010000102EB", out var good).ResultNumber);
            // The data bytes 01 02 sit at 0x10 and 0x11, so address 0x11 holds 2.
            Assert.Equal(2, good.FirmwareData[0x11]);

            // This is the same record with its checksum one higher.
            Assert.Equal(HexFileResultNumber.ChecksumError, ReadHex(":020010000102EC", out _).ResultNumber);
        }

        [Fact]
        public void PreVersion12ControllerWithLegacyChecksumIsFlaggedAlsoWhenTheSumWraps()
        {
            var controlPoint = new LDControlPoint
            {
                SoftwareNumber = 101,
                Version = 11,
                ChecksumTimetables = 0xFFF0,
                ChecksumSpecialdays = 0x0020,
                ChecksumTimetableExceptions = 0x0100
            };

            // The controller reports timetables + special days, 16 bits wide: 0x10010 is 0x0010.
            Assert.True(controlPoint.GetTimetableExceptionsSupportIssue(0x0010));
            // 0x0110 is the wrapped 0x0010 plus the exceptions checksum 0x0100, and it is not
            // flagged.
            Assert.False(controlPoint.GetTimetableExceptionsSupportIssue(0x0110));
        }

        [Fact]
        public void FirstDailyBackupIsScheduledAtTheNextBackupTimeNotADayLater()
        {
            BackupDays everyDay = BackupDays.Monday | BackupDays.Tuesday | BackupDays.Wednesday | BackupDays.Thursday
                                  | BackupDays.Friday | BackupDays.Saturday | BackupDays.Sunday;
            // Three hours ahead keeps the backup time in the future. Taking the expected date from
            // at as well keeps the test right when that time falls after midnight.
            DateTime at = DateTime.Now.AddHours(3);
            var backupTime = new DateTime(2000, 1, 1, at.Hour, at.Minute, 0);

            var previous = new dbAutoBackupSetting { AutoBackupType = BackupType.BackupDaily, BackupTime = backupTime };
            previous.BackupDaily.Weekdays = everyDay;
            var setting = new dbAutoBackupSetting { AutoBackupType = BackupType.BackupDaily, BackupTime = backupTime };
            setting.BackupDaily.Weekdays = everyDay;

            setting.CalculateNextBackupTime(previous);

            // The comparison is to the minute, since backupTime drops the seconds.
            Assert.Equal(new DateTime(at.Year, at.Month, at.Day, at.Hour, at.Minute, 0), setting.NextTryTime);
        }
    }
}
