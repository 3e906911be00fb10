/*
 * Holds two unrelated checks. EncryptionKeySelectorV2 only uses the server's encryption key once
 * the unit reports that key's ID. The default clearable-alarm map lets DoorClosedAfterAlarm clear
 * the door-not-closed and forced-open alarms.
 */
using System.Linq;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.ServerScore
{
    public class ServerScoreTests
    {
        private class UnitKeyIDs : ISecurityV2IDs
        {
            public byte[] AccessKeyID { get; set; }
            public byte[] EncryptionKeyID { get; set; }
        }

        [Fact]
        public void KeySelectorV2EncryptsOnlyWithTheKeyTheUnitHolds()
        {
            // The key has 16 bytes of 0x11, 16 bytes of 0x22 and the ID 1,2,3,4, which the unit
            // must report for the key to be used.
            var serverKey = new EncryptionKey(Enumerable.Repeat((byte)0x11, 16).ToArray(), Enumerable.Repeat((byte)0x22, 16).ToArray(), new byte[] { 1, 2, 3, 4 });
            var selector = new EncryptionKeySelectorV2(new SecurityV2Data(serverKey, string.Empty, 1), null);

            // ID 9,9,9,9 matches the server key's ID of 1,2,3,4 in none of its bytes, so the
            // selector reports a wrong key and its current encryption key is all zero bytes.
            selector.SetKeyIDsFromUnit(new UnitKeyIDs { EncryptionKeyID = new byte[] { 9, 9, 9, 9 }, AccessKeyID = new byte[4] });
            Assert.True(selector.IsEncryptionKeyWrong());
            Assert.True(selector.GetCurrentEncryptionKeys().KeyForEncryption.All(b => b == 0));

            // Now the unit reports the server key's own ID, so the wrong-key flag clears and the
            // server key is used.
            selector.SetKeyIDsFromUnit(new UnitKeyIDs { EncryptionKeyID = new byte[] { 1, 2, 3, 4 }, AccessKeyID = new byte[4] });
            Assert.False(selector.IsEncryptionKeyWrong());
            Assert.Equal(serverKey.KeyForEncryption, selector.GetCurrentEncryptionKeys().KeyForEncryption);
        }

        [Fact]
        public void ClosingTheDoorClearsTheDoorAlarms()
        {
            var checker = new ActivityLogChecker(ClearableAlarmLogs.GetDefault());

            var cleared = checker.GetClearableAlarmLogNumbers(PollingLogNumber.DoorClosedAfterAlarm).ToList();

            Assert.Contains(PollingLogNumber.DoorNotClosed, cleared);
            Assert.Contains(PollingLogNumber.DoorForcedOpen, cleared);
            // The closing log clears other alarms but is not itself a key in the default map.
            Assert.DoesNotContain(PollingLogNumber.DoorClosedAfterAlarm, ClearableAlarmLogs.GetDefault().Keys);
        }
    }
}
