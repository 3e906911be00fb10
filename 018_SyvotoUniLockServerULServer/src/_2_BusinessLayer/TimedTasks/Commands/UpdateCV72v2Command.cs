/*
 * Pairs the version-2 protocol update command with the PicCV72 firmware update type and a fixed
 * hex file name.
 */
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    public class UpdateCV72v2Command : UpdateProtocolV2Command
    {
        public UpdateCV72v2Command(IBusinessLayerFactory bizFactory)
            : base(bizFactory, FirmwareUpdateType.PicCV72)
        { }

        /// <summary>
        /// The name is constant, so every instance returns the same file.
        /// </summary>
        protected override string GetHexFileName()
            => "pic135.hex";
    }
}
