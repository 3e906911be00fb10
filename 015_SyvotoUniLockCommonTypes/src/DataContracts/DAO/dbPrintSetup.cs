/*
 * Stores one print setup record on top of dbBaseTypeID, identified by PC name, operator OID and
 * window number. Each property setter writes both its backing field and an entry in the inherited
 * m_ColumnNameObjects map under the property's name, so the map tracks the current values. The
 * full constructor chains to the parameterless one for defaults, then overwrites OID and the three
 * keys through the setters.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbPrintSetup : dbBaseTypeID
    {
        #region Constructors

        public dbPrintSetup()
            : base()
        {
            TypeName = "Print Setup";
            PcName = String.Empty;
            OperatorOid = 0;
            // The window is identified by a UniLockObjectType value and starts at None.
            WindowNumber = UniLockObjectType.None;

            ObjectType = UniLockObjectType.PrintSetup;
        }

        public dbPrintSetup(long oid, string pcName, long operatorOid, UniLockObjectType windowNumber)
            : this()
        {
            OID = oid;
            PcName = pcName;
            OperatorOid = operatorOid;
            WindowNumber = windowNumber;
        }

        #endregion
        #region Members
        private string m_PcName;
        private long m_OperatorOid;
        private UniLockObjectType m_WindowNumber;

        #endregion

        #region Properties

        [DataMember]
        public string PcName
        {
            get { return m_PcName; }
            // The chained assignment stores the value in m_PcName and then in
            // m_ColumnNameObjects["PcName"]. Writing the field directly would leave the map entry
            // stale.
            set { m_ColumnNameObjects["PcName"] = m_PcName = value; }
        }

        [DataMember]
        public long OperatorOid
        {
            get { return m_OperatorOid; }
            // This setter follows the same pattern: the value goes to both the field and the
            // "OperatorOid" map entry.
            set { m_ColumnNameObjects["OperatorOid"] = m_OperatorOid = value; }
        }

        [DataMember]
        public UniLockObjectType WindowNumber
        {
            get { return m_WindowNumber; }
            set { m_ColumnNameObjects["WindowNumber"] = m_WindowNumber = value; }
        }

        #endregion
    }
}
