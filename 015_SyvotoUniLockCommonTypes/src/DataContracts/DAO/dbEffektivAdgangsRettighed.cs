/*
 * Holds a record linking a control point OID, a person OID and an optional timetable OID, and
 * describes the matching table columns. Each setter records its value in m_ColumnNameObjects under
 * the same column names that GetColumnName returns, so GetDataTable builds a table whose columns
 * line up with those keys. The ColumnType enum maps several spellings onto one value each, and
 * GetColumnName resolves them.
 */
using System.Data;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = DataContractNamespace.Namespace)]
    public class dbEffektivAdgangsRettighed : dbBaseType
    {
        private long m_ControlPointOid;
        private long m_PersonOid;
        private long? m_TidstabelOid;

        /// <summary>
        /// Gets or sets the control point OID.
        /// </summary>
        /// <value>
        /// The control point OID.
        /// </value>
        [DataMember]
        public long ControlPointOid
        {
            get => this.m_ControlPointOid;

            set => this.m_ColumnNameObjects["KPunkt_OID"] = this.m_ControlPointOid = value;
        }

        /// <summary>
        /// Gets or sets the person OID.
        /// </summary>
        /// <value>
        /// The person OID.
        /// </value>
        [DataMember]
        public long PersonOid
        {
            get => this.m_PersonOid;

            set => this.m_ColumnNameObjects["Person_OID"] = this.m_PersonOid = value;
        }

        /// <summary>
        /// Gets or sets the timetable OID.
        /// </summary>
        /// <value>
        /// The timetable OID.
        /// </value>
        [DataMember]
        public long? TidstabelOid
        {
            get => this.m_TidstabelOid;

            set => this.m_ColumnNameObjects["Tidstabel_OID"] = this.m_TidstabelOid = value;
        }

        public dbEffektivAdgangsRettighed()
        {
            TypeName = "Effektiv adgangsrettighed";

            this.ControlPointOid = 0;
            this.PersonOid = 0;
            // The nullable timetable OID starts as zero, not null, so the Tidstabel_OID key holds
            // 0 until changed.
            this.TidstabelOid = 0;
            this.ObjectType = UniLockObjectType.EffektivAdgangsRettighed;
        }

        public static DataTable GetDataTable()
        {
            // Columns come out in the order KPunkt_OID, Person_OID, Tidstabel_OID, and the table
            // has no rows.
            return new DataTable
            {
                Columns =
                    {
                        { GetColumnName(ColumnType.ControlPointOid), typeof(int) },
                        { GetColumnName(ColumnType.PersonOid), typeof(int) },
                        { GetColumnName(ColumnType.TimetableOid), typeof(int) },
                    }
            };
        }

        /// <summary>
        /// Aliases share their target's value, e.g. KPunkt_OID equals ControlPointOid (0) and both
        /// Tidstabel spellings equal TimetableOid (2), so they are interchangeable wherever a
        /// ColumnType is used.
        /// </summary>
        public enum ColumnType
        {
            ControlPointOid,
            PersonOid,
            TimetableOid,
            // Other spellings that callers use for the members above.
            KPunkt_OID = ControlPointOid,
            Person_OID = PersonOid,
            TidstabelOid = TimetableOid,
            Tidstabel_OID = TimetableOid,
        }

        public static string GetColumnName(ColumnType column)
        {
            string columnName = string.Empty;
            // Because aliases have the same value, Tidstabel_OID lands in the TimetableOid case; a
            // value outside 0 to 2, e.g. (ColumnType)5, matches no case and returns an empty
            // string.
            switch (column)
            {
                case ColumnType.ControlPointOid:
                    columnName = "KPunkt_OID";
                    break;
                case ColumnType.PersonOid:
                    columnName = "Person_OID";
                    break;
                case ColumnType.TimetableOid:
                    columnName = "Tidstabel_OID";
                    break;
            }
            return columnName;
        }
    }
}
