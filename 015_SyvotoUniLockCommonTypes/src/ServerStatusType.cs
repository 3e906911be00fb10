/*
 * A serializable record of a server's startup time, host name and domain name, held in public
 * fields.
 */
#region using statements

using System;


#endregion using statements

namespace Syvoto.UniLock.Common.Types
{
    [Serializable]
    public class ServerStatusType
    {
        public DateTime StartupTime;
        public string Hostname;
        public string DomainName;

        public ServerStatusType()
        {
        }
    }
}
