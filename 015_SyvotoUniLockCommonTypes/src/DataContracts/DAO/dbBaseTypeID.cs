/*
 * Adds a numeric object identity, OID, to the base type and mirrors it into the column dictionary
 * under "OID". An OID of 0 marks an object that is new, and IsDifferentOID treats 0 as no
 * reference at all.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Constants.ServiceContractNamespace)]
    public class dbBaseTypeID : dbBaseType, IObjectId, IUniLockObject
    {
        public dbBaseTypeID()
		{
		    Init();
		}

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        protected dbBaseTypeID(dbBaseTypeID other)
            : base(other)
        {
            Init();

            if (other == null)
                return;
            m_OID = other.OID;
        }


        long m_OID;

        /// <summary>
        /// Objektets unikke identifikation.
        /// </summary>
        [DataMember]
        public long OID
        {
            get { return m_OID; }
            set { m_ColumnNameObjects["OID"] = m_OID = value; }
        }

        /// <summary>
        /// 0 is the only value read as new; any other value, negatives included, returns false.
        /// </summary>
        public static bool IsNewObject(long objectOid)
        {
            if (0 == objectOid)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }

        public bool IsNewObject()
        {
            return (IsNewObject(m_OID));
        }

        /// <summary>
        /// Tjek af om det refererede objekt refererer et objekt af samme type med andet OID.
        /// </summary>
        /// <param name="objectOID"></param>
        /// <returns></returns>
        public bool IsDifferentOID(long objectOID)
        {
            // With m_OID 5, argument 7 gives true, 5 gives false, and 0 gives false because 0
            // means no object is referenced.
            return ((0 != objectOID) && (objectOID != m_OID));
        }

        void Init()
        {
            TypeName = "dbBaseTypeId";
            OID = 0;
        }
    }
}
