/*
 * Holds a poller status record: two machine names, a status number and two polling flags. Each
 * property setter copies its value into the inherited m_ColumnNameObjects map, using the name
 * GetColumnName returns for its ColumnType. The constructor assigns every property through these
 * setters, so a new instance already has all five columns in the map.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System.Runtime.Serialization;
    using System;

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbPollerStatus : dbBaseType
    {
        #region Enums

        /// <summary>
        /// The five members map to columns in GetColumnName. LastRunningMachineName shares its
        /// value with LastStartedMachineName, so it resolves through the same switch case to the
        /// same column.
        /// </summary>
        public enum ColumnType
        {
            LastStartedMachineName,
            CurrentMachineName,
            StatusNumber,
            PollingActive,
            UserPollingActive,
            // Other spellings that callers use for the members above.
            LastRunningMachineName = LastStartedMachineName,
        }
        #endregion Enums

        #region Constructors
        public dbPollerStatus()
        {
            // Defaults are empty machine names, Running, polling off and user polling on. Each is
            // written through its setter, so the column map gets an entry for every column.
            TypeName = "PC info";
            LastStartedMachineName = String.Empty;
            CurrentMachineName = string.Empty;
            StatusNumber = PollerStatusEnum.Running;
            PollingActive = false;
            UserPollingActive = true;

            ObjectType = UniLockObjectType.PollerStatus;
        }
        #endregion Constructors

        #region Properties
        private string m_LastStartedMachineName;
        [DataMember]
        public string LastStartedMachineName
        {
            get { return m_LastStartedMachineName; }
            // Chained assignment: the field is set first, then the same value is stored under the
            // column key. After any set, the getter and the column map hold the same value.
            set { m_ColumnNameObjects[GetColumnName(ColumnType.LastStartedMachineName)] = m_LastStartedMachineName = value; }
        }

        private string m_CurrentMachineName;
        [DataMember]
        public string CurrentMachineName
        {
            get { return m_CurrentMachineName; }
            set { m_ColumnNameObjects[GetColumnName(ColumnType.CurrentMachineName)] = m_CurrentMachineName = value; }
        }

        private PollerStatusEnum m_StatusNumber;
        [DataMember]
        public PollerStatusEnum StatusNumber
        {
            get { return m_StatusNumber; }
            set { m_ColumnNameObjects[GetColumnName(ColumnType.StatusNumber)] = m_StatusNumber = value; }
        }

        private bool m_PollingActive;
        [DataMember]
        public bool PollingActive
        {
            get { return m_PollingActive; }
            set { m_ColumnNameObjects[GetColumnName(ColumnType.PollingActive)] = m_PollingActive = value; }
        }

        private bool m_UserPollingActive;
        [DataMember]
        public bool UserPollingActive
        {
            get { return m_UserPollingActive; }
            set { m_ColumnNameObjects[GetColumnName(ColumnType.UserPollingActive)] = m_UserPollingActive = value; }
        }
        #endregion Properties

        #region Helper methods
        /// <summary>
        /// Maps each ColumnType to its column name string. An undefined value, such as an integer
        /// cast outside the enum, falls to default and yields an empty string.
        /// </summary>
        public static string GetColumnName(ColumnType column)
        {
            string columnName = string.Empty;

            switch (column)
            {
                case ColumnType.LastStartedMachineName:
                    columnName = "LastStartedMachineName";
                    break;
                case ColumnType.CurrentMachineName:
                    columnName = "CurrentMachineName";
                    break;
                case ColumnType.StatusNumber:
                    columnName = "StatusNumber";
                    break;
                case ColumnType.PollingActive:
                    columnName = "PollingActive";
                    break;
                case ColumnType.UserPollingActive:
                    columnName = "UserPollingActive";
                    break;
                default:
                    break;
            }

            return columnName;
        }
        #endregion Helper methods
    }
}
