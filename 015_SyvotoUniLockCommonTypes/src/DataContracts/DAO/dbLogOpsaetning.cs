/*
 * Defines the log setup record and two plain contracts for saved log searches. dbLogOpsaetning
 * follows the base-type pattern where each tracked setter also stores its value in
 * m_ColumnNameObjects under a column name. LogSearchSetupParameter and LogSearchSetup carry no
 * such tracking.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbLogOpsaetning : dbBaseTypeDOM
    {
        #region Properties
        private int m_LogHaendelser;
        [DataMember]
        public int LogHaendelser
        {
            get => this.m_LogHaendelser;
            // The chained assignment updates the field first and then records the same value under
            // the "LogHaendelser" key, so the field and the column entry stay in step.
            set => this.m_ColumnNameObjects["LogHaendelser"] = this.m_LogHaendelser = value;
        }

        /// <summary>
        /// Without DataMember this value is left out of the data contract and gets no column entry.
        /// </summary>
        public int ScreenAlarms { get; set; }

        #endregion // Properties

        #region Constructors

        public dbLogOpsaetning()
            : base()
        {
            TypeName = "Logopsætning";
            // Assigned through the property, not the field, so the column entry exists from
            // construction.
            this.LogHaendelser = 0;
            this.ObjectType = UniLockObjectType.LogOpsaetning;
        }
        #endregion // Constructors
    } // class dbLogopsaetning
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class LogSearchSetupParameter
    {
        [DataMember]
        public int LogSearchSetupOID { get; set; }
        [DataMember]
        public LogSearchFieldKind LogParameterID { get; set; }
        [DataMember]
        public bool Active { get; set; }
        [DataMember]
        public LogSearchFieldSystemType TypeID { get; set; }
        [DataMember]
        public string String1 { get; set; }
        [DataMember]
        public DateTime? Datetime1 { get; set; }
        [DataMember]
        public long? Long1 { get; set; }
    }
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class LogSearchSetup
    {
        public LogSearchSetup()
        {
            // Name starts empty rather than null.
            this.Name = string.Empty;
        }

        [DataMember]
        public int OID { get; set; }

        [DataMember]
        public long OperatorSessionConfigurationOID { get; set; }

        [DataMember]
        public LogSearchKind Type { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
} // namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
