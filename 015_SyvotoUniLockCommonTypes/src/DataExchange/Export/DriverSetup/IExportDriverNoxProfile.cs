namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public static class NoxDefinitions
    {
        /// <summary>
        /// Profile ids 0 to 1000, both ends included, are the reserved range.
        /// </summary>
        public const uint MIN_PROFILE_ID = 0;  // Starting point of reserved profile ID's
        public const uint MAX_PROFILE_ID = 1000; // Last reserved profile ID
        public const uint MIN_USER_CODE = 1;  // First user code
        /// <summary>
        /// User codes run from 1 to 9999999, so 0 is never a valid code.
        /// </summary>
        public const uint MAX_USER_CODE = 9999999;
    }

    public enum NoxOperatorProfileType
    {
        Unknown,

        Administrator,

        Service,
        // Other spellings that callers use for the members above.
        Admin = Administrator,
    }
}
