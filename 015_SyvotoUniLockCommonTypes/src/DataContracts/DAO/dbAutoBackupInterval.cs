/*
 * Data contract for an interval-based automatic backup: the owning backup OID and the number of
 * days between runs, each setter mirroring its value into m_ColumnNameObjects under a column key.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Namespaces.DataContracts)]
    public class dbAutoBackupInterval : dbBaseType
    {
        private long m_AutoBackupOid;
        private int m_DaysBetweenBackups;

        public dbAutoBackupInterval()
        {
            ObjectType = UniLockObjectType.AutoBackupInterval;
            // Seven is the default step. dbAutoBackupSetting.CalculateNextBackupTime adds this
            // many days per loop pass until the time is no longer in the past, so it needs a
            // positive value there.
            DaysBetweenBackups = 7;
        }

        public dbAutoBackupInterval(dbAutoBackupInterval other)
        {
            ObjectType = UniLockObjectType.AutoBackupInterval;
            AutoBackupOID = other.AutoBackupOID;
            DaysBetweenBackups = other.DaysBetweenBackups;
        }

        [DataMember]
        public long AutoBackupOID
        {
            get { return m_AutoBackupOid; }
            set { m_ColumnNameObjects["AutoBackup_OID"] = m_AutoBackupOid = value; }
        }

        [DataMember]
        public int DaysBetweenBackups
        {
            get { return m_DaysBetweenBackups; }
            set { m_ColumnNameObjects["DaysBetweenBackups"] = m_DaysBetweenBackups = value; }
        }
    }
}
