/*
 * Wraps a CV72v2 command code in a ProtocolV2Command subclass. An instance is built from the enum
 * or from another version 2 command through its ushort conversion. The implicit conversion back to
 * the enum and ToString both read the stored number.
 */
#region Using


#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class CV72v2Command : ProtocolV2Command
    {
        #region Constructors
        public CV72v2Command(CV72v2CommandEnum command)
        {
            Command = (int) command;
        }

        public CV72v2Command(ProtocolV2Command command)
        {
            Command = (ushort) command;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Creates a new instance on each read.
        /// </summary>
        public static CV72v2Command RelayString
        {
            get { return new CV72v2Command(CV72v2CommandEnum.RelayString); }
        }
        #endregion

        #region Methods and Functions
        public static implicit operator CV72v2CommandEnum(CV72v2Command value)
        {
            return (CV72v2CommandEnum) value.Command;
        }

        public override string ToString()
        {
            var cv72V2CommandEnum = (CV72v2CommandEnum) Command;
            return cv72V2CommandEnum.ToString();
        }
        #endregion
    }
}
