using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
     /// <summary>
     /// Each setter also stores the new value under its database column name in
     /// m_ColumnNameObjects, so only properties assigned through their setters appear there.
     /// </summary>
     [DataContract( Namespace = Contracts.Dbms.Current )]
     public class dbArea : dbBaseTypeDOMNote
     {
          /// <summary>
          /// The fields are set directly in Init, not through the properties, so the default values
          /// are not recorded as column changes.
          /// </summary>
          private Guid m_Guid;
          private bool m_MaximumStayTimeEnabled = false;
          private Int64 m_MaximumStayTime = 0;

          // User Story #2067 - Skal bruge en ny "Fansite/Arbejdsplads handling"
          private bool m_MaximumStayTimeExcededAlarm = false; // Flag - Skal der skabe alarm
          private bool m_MaximumStayTimeInAreaView = false; // Flag - Skal maximum stay tiden vises I Area View
          private Int64? m_MaximumStayTimeTable_OID = null; // OID for en KontrolTabel - 'Stay time violation table'

          // Identified as part of merging the Antipassback function (the fansite function)
          private Boolean m_AntipassbackEnabled = false;
          private Boolean m_AntipassbackLogging = false;
          private Boolean m_AntipassbackInAreaView = false;
          private Boolean m_AntipassbackAlarm = false;

          public dbArea( )
          {
               Init( );
          }

          [DataMember( )]
          public Guid Guid
          {
               get { return m_Guid; }
               // The Guid is recorded as its formatted string, not as a Guid value, unlike the
               // other columns, which store the raw value.
               set { m_ColumnNameObjects[ "Guid" ] = string.Format( "{0}", m_Guid = value ); }
          }

          [DataMember( )]
          public bool MaximumStayTimeEnabled
          {
               get { return m_MaximumStayTimeEnabled; }
               // The chained assignment stores the value in the field first, then records that
               // same value under the column name.
               set { m_ColumnNameObjects[ "MaximumStayTimeEnabled" ] = m_MaximumStayTimeEnabled = value; }
          }

          [DataMember( )]
          public Int64 MaximumStayTime
          {
               get { return m_MaximumStayTime; }
               set { m_ColumnNameObjects[ "MaximumStayTime" ] = m_MaximumStayTime = value; }
          }

          // User Story #2067 - Skal bruge en ny "Fansite/Arbejdsplads handling"
          [DataMember( )]
          public Int64? MaximumStayTimeTable_OID
          {
               get { return m_MaximumStayTimeTable_OID; }
               set { m_ColumnNameObjects[ "MaximumStayTimeTable_OID" ] = m_MaximumStayTimeTable_OID = value; }
          }

          // User Story #2067 - Skal bruge en ny "Fansite/Arbejdsplads handling"
          [DataMember( )]
          public bool MaximumStayTimeExcededAlarm
          {
               get { return m_MaximumStayTimeExcededAlarm; }
               set { m_ColumnNameObjects[ "MaximumStayTimeExcededAlarm" ] = m_MaximumStayTimeExcededAlarm = value; }
          }

          // User Story #2067 - Skal bruge en ny "Fansite/Arbejdsplads handling"
          [DataMember( )]
          public bool MaximumStayTimeInAreaView
          {
               get { return m_MaximumStayTimeInAreaView; }
               set { m_ColumnNameObjects[ "MaximumStayTimeInAreaView" ] = m_MaximumStayTimeInAreaView = value; }
          }

          // Identified as part of merging the Antipassback function (the fansite function)
          [DataMember]
          public Boolean AntipassbackEnabled
          {
               get { return m_AntipassbackEnabled; }
               set { m_ColumnNameObjects[ "AntipassbackEnabled" ] = m_AntipassbackEnabled = value; }
          }

          // Identified as part of merging the Antipassback function (the fansite function)
          [DataMember]
          public Boolean AntipassbackLogging
          {
               get { return m_AntipassbackLogging; }
               set { m_ColumnNameObjects[ "AntipassbackLogging" ] = m_AntipassbackLogging = value; }
          }

          // Identified as part of merging the Antipassback function (the fansite function)
          [DataMember]
          public Boolean AntipassbackInAreaView
          {
               get { return m_AntipassbackInAreaView; }
               set { m_ColumnNameObjects[ "AntipassbackInAreaView" ] = m_AntipassbackInAreaView = value; }
          }

          // Identified as part of merging the Antipassback function (the fansite function)
          [DataMember]
          public Boolean AntipassbackAlarm
          {
               get { return m_AntipassbackAlarm; }
               set { m_ColumnNameObjects[ "AntipassbackAlarm" ] = m_AntipassbackAlarm = value; }
          }

          /// <summary>
          /// Runs only from the constructor. DataContractSerializer does not call constructors when
          /// deserializing, so received instances skip these defaults and the field initializers.
          /// </summary>
          private void Init( )
          {
               // These are the values that identify this record as an area.
               ObjectType = UniLockObjectType.Area;
               TypeName = "Area";

               // Init the variables
               m_MaximumStayTimeEnabled = false;
               m_MaximumStayTime = 0;
               m_MaximumStayTimeExcededAlarm = false;
               m_MaximumStayTimeInAreaView = false;
               m_AntipassbackEnabled = false;
               m_AntipassbackLogging = false;
               m_AntipassbackInAreaView = false;
               m_AntipassbackAlarm = false;
               // Note is set through its property, so it may be recorded the way the setters here
               // are; that depends on dbBaseTypeDOMNote.
               Note = string.Empty;
          }

     }


}
