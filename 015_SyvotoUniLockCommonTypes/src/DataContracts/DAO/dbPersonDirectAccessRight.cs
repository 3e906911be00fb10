/*
 * Serializable record linking a person OID to a control point OID with a time table OID; each
 * setter writes both its field and the inherited m_ColumnNameObjects entry for its column.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract( Namespace = Contracts.Dbms.Current )]
    public class dbPersonDirectAccessRight : dbBaseType
    {
        private Int64 m_PersonOid = 0;
        private Int64 m_ControlPointOid = 0;
        private Int64 m_TimeTableOid;

        public dbPersonDirectAccessRight()
        {
            Init();
        }

        [DataMember]
        public Int64 PersonOid
        {
            get { return m_PersonOid; }
            set { m_ColumnNameObjects[ "PersonOID" ] = m_PersonOid = value; }
        }

        [DataMember]
        public Int64 ControlPointOid
        {
            get { return m_ControlPointOid; }
            set { m_ColumnNameObjects[ "ControlPointOID" ] = m_ControlPointOid = value; }
        }

        [DataMember]
        public Int64 TimeTableOid
        {
            get { return m_TimeTableOid; }
            set { m_ColumnNameObjects[ "TimeTableOID" ] = m_TimeTableOid = value; }
        }

        private void Init()
        {
            TypeName = "PersonDirectAccessRight";

            // Setting defaults through the properties rather than the fields puts PersonOID,
            // ControlPointOID and TimeTableOID in the column map from construction on.
            PersonOid = 0;
            ControlPointOid = 0;
            // Without this line the field would stay 0; new records default to time table OID 1.
            TimeTableOid = 1;
            ObjectType= UniLockObjectType.AdgangsRettighed;
        }
    }
}
