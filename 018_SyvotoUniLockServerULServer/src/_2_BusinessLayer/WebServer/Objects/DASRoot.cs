/*
 * Top-level status object that groups DAS groups, local DASs and entries without a DAS into one
 * serialized "DASRoot".
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "DASRoot", Namespace = "")]
    public class DASRoot : IStatusObject
    {
        /// <summary>
        /// All three lists start empty rather than null, so callers can add to them directly.
        /// </summary>
        public DASRoot()
        {
            DASGroups = new DASGroups();
            LocalDASs = new LocalDASs();
            NoDASs = new NoDASs();
        }

        [DataMember(Name = "DASGroups", Order = 4)]
        public DASGroups DASGroups { get; set; }

        [DataMember(Name = "LocalDASs", Order = 5)]
        public LocalDASs LocalDASs { get; set; }

        /// <summary>
        /// LocalDASs and NoDASs share Order 5; DataContractSerializer then orders members with
        /// equal Order alphabetically.
        /// </summary>
        [DataMember(Name = "NoDASs", Order = 5)]
        public NoDASs NoDASs { get; set; }

    }
}
