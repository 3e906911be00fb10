namespace Syvoto.UniLock.Common.Types.DataExchange.ActiveDirectoryIntegration
{
    /// <summary>
    /// Holds Active Directory constants that are matched as strings, so values must stay in their
    /// decimal text form.
    /// </summary>
    public static class ActiveDirectoryDefinitions
    {
        /// <summary>
        /// es handelt sich um einen ganz normalen Nutzer
        /// </summary>
        public const string SAM_ACCOUNT_TYPE = "805306368";
    }
}
