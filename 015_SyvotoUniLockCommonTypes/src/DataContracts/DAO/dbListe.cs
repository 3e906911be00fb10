/*
 * Serializable list record keyed by a gateway id and a control-point id. Each property setter also
 * mirrors its value into the inherited m_ColumnNameObjects under a column key, so the column map
 * matches the properties from construction on.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbListe : dbBaseType
    {
        #region Members

        private long m_ListeId;
        private long m_ControlPointOid;

        #endregion Members

        #region Constructors

        public dbListe() : this(0, 0)
        {
        }

        public dbListe(long gatewayOid, long controlPointOid)
        {
            TypeName = "Liste";
            GatewayOID = gatewayOid;
            ControlPointOID = controlPointOid;

            ObjectType = UniLockObjectType.Liste;
        }

        #endregion Constructors

        #region Properties

        [DataMember]
        public long GatewayOID
        {
            get { return m_ListeId; }
            // The chained assignment stores value in the field first, then puts the same long into
            // column "Gateway_OID".
            set { m_ColumnNameObjects["Gateway_OID"] = m_ListeId = value; }
        }

        [DataMember]
        public long ControlPointOID
        {
            get { return m_ControlPointOid; }
            set { m_ColumnNameObjects["OID"] = m_ControlPointOid = value; }
        }

        #endregion Properties
    }
}
