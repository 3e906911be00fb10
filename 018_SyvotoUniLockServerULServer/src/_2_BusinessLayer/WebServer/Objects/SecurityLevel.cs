/*
 * Serializable pair of a user group's default and current security level, both stored as text.
 */
using System;
using Syvoto.UniLock.Common.Types.Web;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "SecurityLevel", Namespace = "")]
    public class SecurityLevel
    {
        /// <summary>
        /// Both values pass through SetValidString before they are stored.
        /// </summary>
        public SecurityLevel(String defaultLevel, string currentLevel)
        {
            Default = defaultLevel.SetValidString();
            Current = currentLevel.SetValidString();
        }
        /// <summary>
        /// Empty strings rather than null for both levels.
        /// </summary>
        public SecurityLevel()
        {
            Default = String.Empty;
            Current = String.Empty;
        }
        /// <summary>
        /// Dette er bruger gruppens standard sikkerhedsrettighed.
        /// </summary>
        [DataMember(Name = "Default", Order = 1)]
        public string Default { get; set; }

        /// <summary>
        /// Dette er den aktuelle sikkerhedsrettighed.
        /// </summary>
        [DataMember(Name = "Current", Order = 2)]
        public string Current { get; set; }
    }
}
