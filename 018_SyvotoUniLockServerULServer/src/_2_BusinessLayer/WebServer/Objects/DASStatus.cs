/*
 * Serializable state and description of a DAS, taken from a poller DASMessage or left as empty
 * strings.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Web;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "DASStatus", Namespace = "")]
    public class DASStatus
    {
        /// <summary>
        /// Empty strings instead of null keep both fields present in the serialized output.
        /// </summary>
        public DASStatus()
        {
            State = String.Empty;
            Description = String.Empty;
        }

        /// <summary>
        /// State is the name of the message's DASStatus value and Description is the message's own
        /// ToString; dasMessage must not be null.
        /// </summary>
        public DASStatus(DASMessage dasMessage)
        {
            State = dasMessage.DASStatus.ToString();
            Description = dasMessage.ToString();
        }

        [DataMember(Name = "State", Order = 1)]
        public string State { get; set; }

        [DataMember(Name = "Description", Order = 2)]
        public string Description { get; set; }
    }
}
