using System;
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.ServerPoller
{
    public class ModemAndBackupAccountTests
    {
        /// <summary>
        /// Once a CV61 has answered the product-name request, the locality's verification asks for its access code
        /// and the poller may check the locality.
        /// </summary>
        [Fact]
        public void ACv61ThatAnsweredIsCheckedWithItsAccessCode()
        {
            var protocol = new ProtocolLocalityCV61(InterfaceFake<IEncryptionFactory>.Create((n, a) => null), InterfaceFake<ILiveData>.Create((n, a) => null));
            var reply = new DataPacketReceiverCV61 { StringNumber = 1, Command = CV61Command.CV61ProductNameRequest };
            reply.Data.AddRange(new byte[] { 1, 0x00, 0x61, 0x01, 0x02, 20, 24, 5, 1, 1, 1 });
            reply.Checksum = reply.CalculateChecksum();
            byte[] bytes = reply.ToEnumerable().ToArray();

            protocol.HandleReceivedData(bytes, bytes.Length, 40, DateTime.Now);

            Assert.True(protocol.IsLocalityCheckable());
            Assert.Equal(2, protocol.GetVerificationSteps().Count());
        }

        /// <summary>
        /// A backup to a network folder logs on with the account the editor's backup page stores for that folder
        /// (SPDatabaseBackup: Backup_Manual for the manual folder, Backup_Auto for the automatic one).
        /// </summary>
        [Theory]
        [InlineData(BackupSource.Manual, PollerProgramFunction.Backup_Manual)]
        [InlineData(BackupSource.Automatic, PollerProgramFunction.Backup_Auto)]
        public void ABackupUsesTheAccountOfItsFolder(BackupSource kind, PollerProgramFunction editorAccount)
        {
            PollerProgramFunction? asked = null;
            var manipulator = InterfaceFake<IBackupManipulator>.Create((name, args) =>
            {
                if (name == "LoadPollerUserAccount") asked = (PollerProgramFunction)args[0];
                return null;
            });

            new DatabaseBackupHandler(manipulator, @"\\nas\backup", kind, false).Start();

            Assert.Equal(editorAccount, asked);
        }
    }
}
