/*
 * Links an object to an Afdeling by their two OIDs. Each property setter also writes the value
 * into the inherited m_ColumnNameObjects map under a fixed column name, which keeps the column map
 * and the fields in step.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using Syvoto.UniLock.Common.Types.DataContracts;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbAfdelingsListe : dbBaseType
    {
        #region Constructors
        /// <summary>
        /// Assigning through the properties, even with 0, puts both columns into the column map.
        /// ObjectType is set only by the two-argument constructor.
        /// </summary>
        public dbAfdelingsListe()
        {
            TypeName = "Afdelingsliste";

            ObjectOid = 0;
            DepartmentOid = 0;
        }

        public dbAfdelingsListe(Int64 objectOID, Int64 departmentOID)
        {
            TypeName = "Afdelingsliste";

            ObjectOid = objectOID;
            DepartmentOid = departmentOID;

            ObjectType = UniLockObjectType.AfdelingsListe;
        }
        #endregion

        #region Properties

        private Int64 m_ObjectOid;
        [DataMember]
        public Int64 ObjectOid
        {
            get { return m_ObjectOid; }
            // The chained assignment stores the field first and then stores the same value under
            // the column key "Objekt_OID", which differs from the property name.
            set { m_ColumnNameObjects["Objekt_OID"] = m_ObjectOid = value; }
        }

        private Int64 m_DepartmentOid;
        [DataMember]
        public Int64 DepartmentOid
        {
            get { return m_DepartmentOid; }
            set { m_ColumnNameObjects["Afdeling_OID"] = m_DepartmentOid = value; }
        }


        #endregion
    }
}
