/*
 * Serializable record linking a group OID to a control point OID with a time table OID. Each
 * setter stores the value in its field and also in the inherited m_ColumnNameObjects under its
 * column name. The constructor calls Init, which sets the defaults through the properties so they
 * are recorded as column values too.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
     [DataContract( Namespace = Contracts.Dbms.Current )]
     public class dbGroupControlPointAccessRight : dbBaseType
     {
          private Int64 m_GroupOid = 0; // bugID 0000496: [Vindue] Gruppe på bruger
          private Int64 m_ControlPointOid = 0;
          private Int64 m_TimeTableOid;

          public dbGroupControlPointAccessRight()
          {
               Init();
          }

          [DataMember]
          public Int64 GroupOid
          {
               get { return m_GroupOid; }
               set { m_ColumnNameObjects[ "GroupOID" ] = m_GroupOid = value; }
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
               TypeName = "GroupControlPointAccessRight";

               GroupOid = 0;
               ControlPointOid = 0;
               // The field has no initializer, so the 1 set here is what a new instance carries
               // and records under TimeTableOID.
               TimeTableOid = 1;
               ObjectType= UniLockObjectType.AdgangsRettighed;
          }
     }
}
