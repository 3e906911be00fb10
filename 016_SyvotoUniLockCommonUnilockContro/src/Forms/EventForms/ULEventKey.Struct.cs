namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms {
    /// <summary>
    /// Identifies an event by its ID and device number. As a struct, two keys are equal when both
    /// fields match.
    /// </summary>
    public struct ULEventKey {
        public ULEventKey(ulong eventId, byte deviceNumber) {
            this.EventID = eventId;
            this.DeviceNumber = deviceNumber;
        }
        /// <summary>
        /// Ident for the ControlPoint, connected to the event
        /// </summary>
        public ulong EventID { get; }
        /// <summary>
        /// Device number of the ControlPoint whom the event comes from
        /// </summary>
        public byte DeviceNumber { get; }
    }
}
