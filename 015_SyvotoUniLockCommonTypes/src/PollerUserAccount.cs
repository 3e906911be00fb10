using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// The Windows account (plain user name and password) under which the server reaches a
    /// network folder for one program function: backup, file import or export.
    /// </summary>
    public class PollerUserAccount
    {
        public long AccountOid { get; set; }

        public string DomainName { get; set; } = string.Empty;

        public string Username { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public bool ExternalFolderEnabled { get; set; }

        public PollerProgramFunction ProgramFunction { get; set; }

        /// <summary>
        /// The domain, or this machine's name for a local account (no domain given).
        /// </summary>
        public string DomainNameAlwaysValid
        {
            get { return string.IsNullOrEmpty(DomainName) ? Environment.MachineName : DomainName; }
        }

        public PollerUserAccount Clone()
        {
            return (PollerUserAccount)MemberwiseClone();
        }
    }
}
