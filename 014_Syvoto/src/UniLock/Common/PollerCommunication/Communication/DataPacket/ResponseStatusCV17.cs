using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Base order:
    ///             IPv4     DNS            URL
    /// Static:     KV23     KV25/KV19      KV19
    /// Dynamic     KV24     KV37/KV34      KV18
    /// </summary>

    public class ResponseStatusCV17 : ResponseStatus
    {
        /// <summary>
        /// The base constructor has already run its own Init; this one only adds the GSM objects.
        /// </summary>
        public ResponseStatusCV17()
        {
            Init();
        }

        public ResponseStatusCV17( ProtocolV2Command command )
            : base( command )
        {
            Init();
        }

        /// <summary>
        /// Creates a CV17 status response from a cv2 status
        /// </summary>
        /// <param name="statusResponse"></param>
        public ResponseStatusCV17( ResponseStatus statusResponse )
        {
            // The default base constructor runs first, so the copy targets exist. The GSM fields
            // are not copied because the source is a plain ResponseStatus, so they start fresh.
            CopyFrom(statusResponse);
            Init();
        }

        public GsmStatus GsmStatus { get; set; }
        public GsmSignalLevel GsmSignalLevel { get; set; }

        private void Init()
        {
            GsmStatus = new GsmStatus();
            GsmSignalLevel = new GsmSignalLevel();
        }
    }
}
