namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// Internal UniLock Application message object
    /// </summary>
    public class ULAppMessage
    {
        /// <summary>
        /// Create new Application message
        /// </summary>
        public ULAppMessage(AppMessageType Type)
        {
            // Value starts as null, so receivers must handle messages that carry no value.
            MessageType = Type;
            Value = null;
        }

        /// <summary>
        /// Type of the message
        /// </summary>
        public AppMessageType MessageType { get; protected set; }

        /// <summary>
        /// Value attached to the message
        /// </summary>
        public object Value { get; set; }
    }
}
