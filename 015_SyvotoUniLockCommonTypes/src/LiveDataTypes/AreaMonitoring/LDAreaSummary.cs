using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring
{
    /// <summary>
    /// Public Summary of Area withing the security domain
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class LDAreaSummary
    {
        /// <summary>
        /// GUID for using and storing information
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Database OID
        /// </summary>
        [DataMember]
        public long OID { get; set; }

        /// <summary>
        /// Which area correspondet to device
        /// </summary>
        [DataMember]
        public LDAreaTypeEnum AreaType { get; set; }

        /// <summary>
        /// Name of area
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// How many person are in area
        /// </summary>
        [DataMember]
        public int TotalPersonsInArea { get; set; }

        /// <summary>
        /// If local monitorig is enables
        /// </summary>
        [DataMember]
        public bool ShowAreaPassback { get; set; }

        /// <summary>
        /// If Maximum stay time is set
        /// </summary>
        [DataMember]
        public bool ShowMaximumStayTime { get; set; }

        /// <summary>
        /// Get the latest event in area relation that the local instance have access to
        /// <para> If event is for a hidden person the last event must be hidden for the current user group</para>
        /// </summary>
        [DataMember]
        public LDAreaRelationEvent LastAreaRelationEvent { get; set; }
    }
}
