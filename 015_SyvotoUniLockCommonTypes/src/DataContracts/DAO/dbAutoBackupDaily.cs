/*
 * Data contract for the weekdays on which a daily automatic backup runs, linked to its backup
 * setting through AutobackupOID. Each property setter stores the value in its backing field and
 * also under a column key in m_ColumnNameObjects.
 */
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Namespaces.DataContracts)]
    public class dbAutoBackupDaily : dbBaseType
    {
        private long m_AutobackupOID;
        private BackupDays m_Weekdays;

        public dbAutoBackupDaily()
        {
            ObjectType = UniLockObjectType.AutoBackupDaily;
            Weekdays = BackupDays.None;
        }

        /// <summary>
        /// Copies only Weekdays and AutobackupOID. Going through the setters records both values
        /// under their column keys on the new instance as well.
        /// </summary>
        public dbAutoBackupDaily(dbAutoBackupDaily other)
        {
            ObjectType = UniLockObjectType.AutoBackupDaily;
            Weekdays = other.Weekdays;
            AutobackupOID = other.AutobackupOID;
        }

        [DataMember]
        public long AutobackupOID
        {
            get { return m_AutobackupOID; }
            set { m_ColumnNameObjects["AutoBackup_OID"] = m_AutobackupOID = value; }
        }

        [DataMember]
        public BackupDays Weekdays
        {
            get { return m_Weekdays; }
            set { m_ColumnNameObjects["Weekdays"] = m_Weekdays = value; }
        }
    }
}
