using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer
{
    /// <summary>
    /// Builds the poller user account (the Windows account the server uses for folders and files) from
    /// its stored record, with the user name and password readable, or from its parts.
    /// </summary>
    public static class PollerUserAccountFactory
    {
        /// <summary>
        /// Null when there is no stored account.
        /// </summary>
        public static PollerUserAccount Get(dbPollerUserAccount account)
        {
            if (account == null)
                return null;

            return new PollerUserAccount
            {
                AccountOid = account.AccountOid,
                DomainName = account.DomainName,
                Username = account.Username,
                Password = account.Password,
                ExternalFolderEnabled = account.ExternalFolderEnabled,
                ProgramFunction = account.ProgramFunction
            };
        }

        public static PollerUserAccount Get(string domainName, string username, string password, bool externalFolderEnabled, PollerProgramFunction programFunction)
        {
            return new PollerUserAccount
            {
                DomainName = domainName,
                Username = username,
                Password = password,
                ExternalFolderEnabled = externalFolderEnabled,
                ProgramFunction = programFunction
            };
        }
    }
}
