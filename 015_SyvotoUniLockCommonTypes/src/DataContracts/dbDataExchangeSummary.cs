/*
 * Keeps the outcome of a data exchange run: its text summary, when it last ran, when it runs next,
 * and optionally when a resource last changed. Every setter mirrors its value into
 * m_ColumnNameObjects, so a column entry for one of these fields appears once its property is
 * assigned.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace =
        SharedDefinitions.XmlNamespace)]
    public class dbDataExchangeSummary : dbBaseType
    {
        private long m_DataExchangeOid;
        private string m_LastSummary;
        private DateTime m_LastExecutionTime;
        private DateTime m_NextExecutionTime;
        private DateTime? m_LastRessourceChangedTime;

        /// <summary>
        /// Sets only the type name and object type, leaving all five fields at their defaults and
        /// not mirrored.
        /// </summary>
        public dbDataExchangeSummary()
        {
            TypeName = "Data exchange summary";
            base.ObjectType = UniLockObjectType.DataExchangeSummaries;
        }

        /// <summary>
        /// Calls the parameterless constructor first, then sets four values through their setters;
        /// the uint id widens to long, and LastRessourceChangedTime stays null.
        /// </summary>
        public dbDataExchangeSummary(uint dataExchangeOid, string lastSummary, DateTime lastExecutionTime, DateTime nextExecutionTime)
            : this()
        {
            DataExchangeOid = dataExchangeOid;
            LastSummary = lastSummary;
            LastExecutionTime = lastExecutionTime;
            NextExecutionTime = nextExecutionTime;
        }

        [DataMember]
        public long DataExchangeOid
        {
            get { return m_DataExchangeOid; }
            set { m_ColumnNameObjects["DataExchange_OID"] = m_DataExchangeOid = value; }
        }

        [DataMember]
        public string LastSummary
        {
            get { return m_LastSummary; }
            set { m_ColumnNameObjects["LastSummary"] = m_LastSummary = value; }
        }

        [DataMember]
        public DateTime LastExecutionTime
        {
            get { return m_LastExecutionTime; }
            set { m_ColumnNameObjects["LastExecutionTime"] = m_LastExecutionTime = value; }
        }

        [DataMember]
        public DateTime NextExecutionTime
        {
            get { return m_NextExecutionTime; }
            set { m_ColumnNameObjects["NextExecutionTime"] = m_NextExecutionTime = value; }
        }

        /// <summary>
        /// Null means no resource change time is recorded, and the null is mirrored into the column
        /// as well.
        /// </summary>
        [DataMember]
        public DateTime? LastRessourceChangedTime
        {
            get { return m_LastRessourceChangedTime; }
            set { m_ColumnNameObjects["LastRessourceChangedTime"] = m_LastRessourceChangedTime = value; }
        }
    }
}
