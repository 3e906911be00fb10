using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring
{
    /// <summary>
    /// Person-in-area event; most setters also fill the column map used to store the row.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class LDAreaRelationEvent : dbBaseType
    {
        private long m_PersonOID;
        /// <summary>
        /// The primary key in the database, person is a client.
        /// </summary>
        [DataMember]
        public long PersonOID
        {
            get { return m_PersonOID; }
            set
            {
                // The column value and the field are set in one assignment, so they always match.
                m_ColumnNameObjects["Person_OID"] = m_PersonOID = value;
            }
        }

        private long m_AreaOID;
        /// <summary>
        /// The primary key in the database.
        /// </summary>
        [DataMember]
        public long AreaOID
        {
            get { return m_AreaOID; }
            set
            {
                // The column is named "Area_OID", not after the property.
                m_ColumnNameObjects["Area_OID"] = m_AreaOID = value;
            }
        }

        private string m_AreaName;
        /// <summary>
        /// Name of area for quick interpretation, but be agerwa of changes in name that doesn't reflect in this property
        /// </summary>
        [DataMember]
        public string AreaName
        {
            get { return m_AreaName; }
            set
            {
                // Not put in the column map, so the name is carried but never stored.
                m_AreaName = value;
            }
        }

        private Guid? m_AreaGuid;
        /// <summary>
        /// If area has a guid assigned, when a event was logged
        /// <para> where the Guid is missing the area is not a main area, or a mainarea but last event made a change</para>
        /// </summary>
        [DataMember]
        public Guid? AreaGuid
        {
            get { return m_AreaGuid; }
            set
            {
                m_AreaGuid = value;
                // Stored as text; a null Guid becomes an empty string, not a database null.
                m_ColumnNameObjects["Area_Guid"] = $"{value}";
            }
        }

        private string m_PersonName;
        /// <summary>
        /// Name of person for quick interpretation, but be aware of changes in name that doesn't reflect in this property     
        /// </summary>
        [DataMember]
        public string PersonName
        {
            get { return m_PersonName; }
            set
            {
                // Like AreaName, held only on the object and never written to the column map.
                m_PersonName = value;
            }
        }

        private Guid? m_PersonGuid;
        /// <summary>
        /// If person has a guid assigned, when a event was logged
        /// </summary>
        [DataMember]
        public Guid? PersonGuid
        {
            get { return m_PersonGuid; }
            set
            {
                m_PersonGuid = value;
                // A missing Guid is stored as an empty string.
                m_ColumnNameObjects["Person_Guid"] = $"{value}";
            }
        }

        private DateTime m_EventTime;
        /// <summary>
        /// Event time in unilock DB server
        /// </summary>
        [DataMember]
        public DateTime EventTime
        {
            get { return m_EventTime; }
            set
            {
                // Stored as given; the value's DateTimeKind is not changed here.
                m_ColumnNameObjects["EventTime"] = m_EventTime = value;
            }
        }

        private DateTime? m_StayExpirationTime;
        /// <summary>
        /// The maximum stay time exceed time for person in area
        /// <para>the time is calculate from when person entered the area and stay time period for area</para>
        /// </summary>
        [DataMember]
        public DateTime? StayExpirationTime
        {
            get { return m_StayExpirationTime; }
            set
            {
                // A null expiry goes into the map as null.
                m_ColumnNameObjects["StayExpirationTime"] = m_StayExpirationTime = value;
            }
        }

        private string m_EventCauseName;
        /// <summary>
        /// Name of event cause for quick interpretation, but be agerwa of changes in name that doesn't reflect in this property
        /// </summary>
        [DataMember]
        public string EventCauseName
        {
            get { return m_EventCauseName; }
            set
            {
                m_EventCauseName = value;
                // The field keeps the raw text, while the column gets the text with illegal
                // characters removed.
                m_ColumnNameObjects["EventCauseName"] = m_EventCauseName.RemoveIllegalCharacters();
            }
        }

        private long m_EventCauseOID;
        /// <summary>
        /// If cause from event come from client / inputadresse, then key to the client is here
        /// </summary>
        [DataMember]
        public long EventCauseOID
        {
            get { return m_EventCauseOID; }
            set
            {
                // The column name has an underscore: "EventCause_OID".
                m_ColumnNameObjects["EventCause_OID"] = m_EventCauseOID = value;
            }
        }

        private Guid? m_EventCauseGuid;
        /// <summary>
        /// Guid for event cause, when that is a client / inputadresse
        /// </summary>
        [DataMember]
        public Guid? EventCauseGuid
        {
            get { return m_EventCauseGuid; }
            set
            {
                m_EventCauseGuid = value;
                // A missing Guid is stored as an empty string.
                m_ColumnNameObjects["EventCause_Guid"] = $"{value}";
            }
        }

        private LDAreaRelationEventTypeEnum m_EventType;
        /// <summary>
        /// Event, for checking what kind of state changes person went through
        /// </summary>
        [DataMember]
        public LDAreaRelationEventTypeEnum EventType
        {
            get { return m_EventType; }
            set
            {
                m_ColumnNameObjects["EventType"] = m_EventType = value;
            }
        }

        private bool m_IsPassback;
        /// <summary>
        /// If local area count monitering is in effect
        /// </summary>
        [DataMember]
        public bool IsPassback
        {
            get { return m_IsPassback; }
            set
            {
                m_ColumnNameObjects["IsPassback"] = m_IsPassback = value;
            }
        }

        private LDAreaRelationEventGroupEnum m_IsLastPersonEvent;
        /// <summary>
        /// Person is in the same area, but local area count
        /// </summary>
        [DataMember]
        public LDAreaRelationEventGroupEnum EventGroup
        {
            get
            {
                // The field name does not match the property; it holds the event group.
                return m_IsLastPersonEvent;
            }
            set
            {
                // The column key is "EventGroup", so the column follows the property name, not the
                // field.
                m_ColumnNameObjects["EventGroup"] = m_IsLastPersonEvent = value;
            }
        }

        private bool m_ShowPassbackInView;
        /// <summary>
        /// Person is visible in this area view, but in a different main area
        /// </summary>
        [DataMember]
        public bool ShowPassbackInView
        {
            get { return m_ShowPassbackInView; }
            set
            {
                m_ColumnNameObjects["ShowPassbackInView"] = m_ShowPassbackInView = value;
            }
        }

        public LDAreaRelationEvent()
        {
            TypeName = "LDAreaRelationEvent";
            ObjectType = UniLockObjectType.AreaPersonRelation;
            // Going through the setter puts the default group into the column map from the start.
            EventGroup = LDAreaRelationEventGroupEnum.ActivePersonAreaRelation;
        }
    }
}
