/*
 * Links an area to a control point by their ids and records a ReaderAction for the in and out
 * directions. Each setter stores the value in its field and also in m_ColumnNameObjects under a
 * column key; the constructor sets every property through these setters, so all four keys are
 * present after construction.
 */
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace =
        SharedDefinitions.XmlNamespace)]
    public class dbAreaBoundary : dbBaseType
    {
        private long m_AreaOid;
        [DataMember]
        public long AreaOid
        {
            get { return m_AreaOid; }
            set { m_ColumnNameObjects["Area_OID"] = m_AreaOid = value; }
        }

        private long m_KPunktOid;
        [DataMember]
        public long KPunktOid
        {
            get { return m_KPunktOid; }
            set { m_ColumnNameObjects["KPunkt_OID"] = m_KPunktOid = value; }
        }

        private ReaderAction m_InReaderAction;
        [DataMember]
        public ReaderAction InReaderAction
        {
            get { return m_InReaderAction; }
            set
            {
                m_InReaderAction = value;
                // Unlike the id columns, the enum is stored in the column map as its int value.
                m_ColumnNameObjects["InReaderAction"] = (int)value;
            }
        }

        private ReaderAction m_OutReaderAction;
        [DataMember]
        public ReaderAction OutReaderAction
        {
            get { return m_OutReaderAction; }
            set
            {
                m_OutReaderAction = value;
                m_ColumnNameObjects["OutReaderAction"] = (int)value;
            }
        }

        public dbAreaBoundary()
        {
            TypeName = "AreaBoundary";
            ObjectType = UniLockObjectType.AreaBoundary;
            // Both actions start at the ReaderAction whose underlying value is 0.
            int value = 0;
            OutReaderAction = InReaderAction = (ReaderAction) value;
            KPunktOid = 0;
            AreaOid = 0;
        }
    }
}
