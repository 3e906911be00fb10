using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    /// <summary>
    /// access code cv61 encapsulation
    /// </summary>
    public class AccessCodeCV61
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccessCodeCV61"/> class.
        /// </summary>
        public AccessCodeCV61()
        {
            Available = false;
            Enabled = false;
            Mode = default(CV61AccessCodeMode);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AccessCodeCV61"/> is available.
        /// </summary>
        /// <value>
        ///   <c>true</c> if available; otherwise, <c>false</c>.
        /// </value>
        public bool Available { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AccessCodeCV61"/> is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool Enabled { get; set; }
        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        public CV61AccessCodeMode Mode { get; set; }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public EncryptionStatusValue Status
        {
            // Installation is checked first, then the enabled flag, then the mode. A disabled flag
            // gives Off whatever the mode is, and a mode value with no case gives Unknown.
            get
            {
                if (!Available) return EncryptionStatusValue.AccessCodeNotInstalled;
                if (!Enabled) return EncryptionStatusValue.AccessCodeOff;

                switch (Mode)
                {
                    case CV61AccessCodeMode.Disabled: return EncryptionStatusValue.AccessCodeOff;
                    case CV61AccessCodeMode.Enabled: return EncryptionStatusValue.AccessCodeOn;
                    case CV61AccessCodeMode.Trial: return EncryptionStatusValue.AccessCodeDemo;
                }
                return EncryptionStatusValue.AccessCodeStatusUnknown;
            }
        }
    }
}
