/*
 * Wraps a CV17 protocol command code in a ProtocolV2Command subclass and stores the number in the
 * inherited Command property. An instance can be built from a CV17CommandEnum value or from any
 * other ProtocolV2Command. Each static property returns a new object every time it is read.
 */
#region Using


#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    ///     A CV17 command value. The implicit conversion operator lets a CV17Command
    /// be used wherever a CV17CommandEnum is expected.
    /// </summary>
    public class CV17Command : ProtocolV2Command
    {
        #region Constructors
        /// <summary>
        /// Takes the numeric code through the base class's ushort conversion, so any version 2
        /// command can be reread as a CV17 command.
        /// </summary>
        public CV17Command(ProtocolV2Command command)
        {
            Command = (ushort) command;
        }

        public CV17Command(CV17CommandEnum command)
        {
            Command = (int) command;
        }
        #endregion

        #region Properties

        public static CV17Command DataToDataChannel
        {
            get { return new CV17Command(CV17CommandEnum.DataToDataChannel); }
        }

        public static CV17Command DataFromDataChannel
        {
            get { return new CV17Command(CV17CommandEnum.DataFromDataChannel); }
        }

        #endregion

        #region Methods and Functions
        public static implicit operator CV17CommandEnum(CV17Command value)
        {
            return (CV17CommandEnum) value.Command;
        }

        /// <summary>
        /// Names the command by its enum member; a code with no matching member prints as its
        /// number.
        /// </summary>
        public override string ToString()
        {
            var cv17CommandEnum = (CV17CommandEnum) Command;
            return cv17CommandEnum.ToString();
        }
        #endregion
    }
}
