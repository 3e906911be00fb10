/*
 * Pairs one video camera with one controlpoint by their ids, for storage as a row with
 * VideoCameraOID and ControlpointOID columns.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [Serializable]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class dbVideoCameraControlpointLink : dbBaseType
    {
        #region Fields

        private long m_VideoCameraOID;
   
        private long m_ControlpointOID;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Zeroing the fields directly leaves m_ColumnNameObjects without either id; each id
        /// appears there only after its setter runs.
        /// </summary>
        public dbVideoCameraControlpointLink()
        {
            m_VideoCameraOID = 0;
            m_ControlpointOID = 0;
        }

        #endregion

        #region Properties

        [DataMember]
        public long VideoCameraOID
        {
            get { return m_VideoCameraOID; }

            // Each setter records the id under a column with the same name as the property.
            set { m_ColumnNameObjects["VideoCameraOID"] = m_VideoCameraOID = value; }
        }

        [DataMember]
        public long ControlpointOID
        {
            get { return m_ControlpointOID; }

            set { m_ColumnNameObjects["ControlpointOID"] = m_ControlpointOID = value; }
        }
        #endregion
    }
}
