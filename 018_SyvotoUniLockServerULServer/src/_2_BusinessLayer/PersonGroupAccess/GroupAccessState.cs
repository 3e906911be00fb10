namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.PersonGroupAccess
{
    /// <summary>
    /// Result of a group access calculation. The two values are the only outcomes this enum allows.
    /// </summary>
    public enum GroupAccessState
    {
        /// <summary>
        /// The person can never open the doors without the optional extended timeout during the calculation period.
        /// </summary>
        OutsideTimePeriods,

        /// <summary>
        /// The person must have the access for at least one minute during the calculation period.
        /// </summary>
        InsideTimePeriods
    }
}
