/*
 * Represents a monitored person, with a dictionary of area relation events and the last area event
 * seen. It can list the related area names as one comma-separated string.
 */
namespace Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Syvoto.SharedLibrary.TypeExtensions;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class LDAreaMonitoringPerson
    {
        [DataMember]
        public long OID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid Guid { get; set; }

        [DataMember]
        public Dictionary<long, LDAreaRelationEvent> AreaRelations { get; set; } = new Dictionary<long, LDAreaRelationEvent>();

        LDAreaRelationEvent m_LastEvent;

        [DataMember]
        public LDAreaRelationEvent LastEvent
        {
            get
            {
                return m_LastEvent;
            }
            set
            {
                // Stores the value returned by Clone, not the passed reference, and tags it
                // LastPersonEvent; null clears the field.
                if (value != null)
                {
                    m_LastEvent = DeepCopyByExpressionTree.Clone(value);
                    m_LastEvent.EventGroup = LDAreaRelationEventGroupEnum.LastPersonEvent;
                }
                else
                {
                    m_LastEvent = null;
                }
            }
        }

        public string GetAreaRelationsDisplayString()
        {
            // Names are sorted and joined with ", ", so areas B and A give "A, B". The empty check
            // is needed because Aggregate without a seed throws on an empty sequence.
            if (AreaRelations.Count <= 0) return "";
            return AreaRelations.Values
                .OrderBy(a => a.AreaName)
                .Select(a => a.AreaName)
                .Aggregate((i, j) => i + ", " + j);
        }
    }
}
