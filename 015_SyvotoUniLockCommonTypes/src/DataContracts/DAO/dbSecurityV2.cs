/*
 * Holds a locality's version 2 security settings (net ID, access code and encryption key) under an
 * OID. A record can be created empty, copied from another record, or filled from a live
 * LDLocality. In each path Init resets the type name, object type and values before anything is
 * copied in. The four column-backed setters mirror their values into the inherited
 * m_ColumnNameObjects map, while ParentType has no column entry.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbSecurityV2
        : dbBaseType,
        ICloneable
    {
        #region field declarations

        private Int64 m_OID;
        private UInt16 m_NetId;
        private String m_AccessCode;
        private String m_EncryptionKey;

        #endregion

        #region constructors

        public dbSecurityV2()
        {
            Init();
        }

        /// <summary>
        /// Init runs after the base copy and clears the values first, so a null other yields an
        /// empty record with OID 0.
        /// </summary>
        public dbSecurityV2(dbSecurityV2 other)
            : base(other)
        {
            Init();

            if (other != null)
            {
                OID = other.OID;
                NetID = other.NetID;
                AccessCode = other.AccessCode;
                EncryptionKey = other.EncryptionKey;
            }
        }

        /// <summary>
        /// Always takes the locality's OID. The other three values are copied only when Security
        /// implements ISecurityV2; otherwise they keep the 0 and empty values set by Clear.
        /// </summary>
        public dbSecurityV2(LDLocality source) : this()
        {
            if (source != null)
            {
                OID = source.OID;
                if (source.Security is ISecurityV2)
                {
                    NetID = ((ISecurityV2)source.Security).NetID;
                    AccessCode = ((ISecurityV2)source.Security).AccessCodeString;
                    EncryptionKey = ((ISecurityV2)source.Security).EncryptionString;
                }
            }
        }

        #endregion

        #region Initializing

        private void Init()
        {
            TypeName = "Security V2";
            ObjectType = UniLockObjectType.SecurityV2;
            Clear();
        }
        #endregion

        #region Properties
        [DataMember] public Int64 OID { get { return m_OID; } set { m_ColumnNameObjects["OID"] = m_OID = value; } }
        [DataMember] public UInt16 NetID { get { return m_NetId; } set { m_ColumnNameObjects["NetId"] = m_NetId = value; } }
        [DataMember] public String AccessCode { get { return m_AccessCode; } set { m_ColumnNameObjects["AccessCode"] = m_AccessCode = value; } }
        [DataMember] public String EncryptionKey { get { return m_EncryptionKey; } set { m_ColumnNameObjects["EncryptionKey"] = m_EncryptionKey = value; } }
        [DataMember] public UniLockObjectType ParentType { get; set; }
        #endregion
        #region public methods

        /// <summary>
        /// OID 0 is the unsaved marker that Clear sets.
        /// </summary>
        public bool IsNewObject()
        {
            return m_OID == 0;
        }

        /// <summary>
        /// Resets through the setters, so the column map receives the reset values as well.
        /// </summary>
        public void Clear()
        {
            OID = 0;
            NetID = 0;
            AccessCode = string.Empty;
            EncryptionKey = string.Empty;
        }
        #endregion

        public object Clone()
        {
            return new dbSecurityV2(this);
        }
    }
}
