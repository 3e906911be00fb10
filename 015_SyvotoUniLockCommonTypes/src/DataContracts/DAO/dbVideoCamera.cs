/*
 * Describes one video camera: its owning server, manufacturer, names, manufacturer-side id and its
 * controlpoints. Each scalar is kept in m_ColumnNameObjects under its column name as it is set.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [Serializable]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(VideoManufacturer))]
    public class dbVideoCamera : dbBaseType
    {
        #region Fields

        private long m_OID;

        private long m_VideoServerOID;

        private VideoManufacturer m_VideoManufacturer;

        private string m_OriginalName;

        private string m_UnilockName;

        private string m_ManufacturerID;

        private dbOIDDictionary m_VideoControlpoints;

        #endregion

        #region Constructor

        /// <summary>
        /// Defaults are written to the fields directly, bypassing the setters, so a new camera has
        /// no entries in m_ColumnNameObjects until its properties are assigned. The manufacturer
        /// default is Milestone.
        /// </summary>
        public dbVideoCamera()
        {
            m_OID = 0;
            m_VideoServerOID = 0;
            m_VideoManufacturer = VideoManufacturer.Milestone;
            m_OriginalName = string.Empty;
            m_UnilockName = string.Empty;
            m_ManufacturerID = string.Empty;
            m_VideoControlpoints = new dbOIDDictionary();
            ObjectType = UniLockObjectType.VideoCamera;
        }

        #endregion

        #region Properties

        [DataMember]
        public long OID
        {
            get { return m_OID; }
            // Writing OID stores the id and records it under the OID column. The other scalar
            // setters follow the same pattern with their own column names.
            set { m_ColumnNameObjects["OID"] = m_OID = value; }
        }

        [DataMember]
        public long VideoServerOID
        {
            get { return m_VideoServerOID; }
            set { m_ColumnNameObjects["VideoServerOID"] = m_VideoServerOID = value; }
        }

        [DataMember]
        public VideoManufacturer VideoManufacturer
        {
            get { return m_VideoManufacturer; }
            set { m_ColumnNameObjects["VideoManufacturer"] = m_VideoManufacturer = value; }
        }

        [DataMember]
        public string OriginalName
        {
            get { return m_OriginalName; }
            set { m_ColumnNameObjects["OriginalName"] = m_OriginalName = value; }
        }

        [DataMember]
        public string UnilockName
        {
            get { return m_UnilockName; }
            set { m_ColumnNameObjects["UnilockName"] = m_UnilockName = value; }
        }

        [DataMember]
        public string ManufacturerID
        {
            get { return m_ManufacturerID; }
            set { m_ColumnNameObjects["ManufacturerID"] = m_ManufacturerID = value; }
        }

        [DataMember]
        public dbOIDDictionary VideoControlpoints
        {
            get { return m_VideoControlpoints; }
            // The controlpoint dictionary is carried as a data member, but this setter does not
            // write it to m_ColumnNameObjects, so it is not among the column values this class
            // records.
            set { m_VideoControlpoints = value; }
        }        

        #endregion
    }
}
