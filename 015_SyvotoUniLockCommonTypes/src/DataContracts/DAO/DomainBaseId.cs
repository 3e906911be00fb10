/*
 * Adds a long object id, where 0 marks a new object, and helpers that test for this.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomainBaseId : DomainBase, IObjectId
    {
        public DomainBaseId()
        {
        }

        public DomainBaseId(DomainBaseId other)
        {
            // A null source leaves OID at 0, so the copy counts as new.
            if (other != null)
            {
                OID = other.OID;
            }
        }

        [DataMember]
        public long OID { get; set; }

        public static bool IsNewObject(long oid)
        {
            return oid == 0;
        }
        public bool IsNewObject()
        {
            return IsNewObject(OID);
        }

        /// <summary>
        /// Zero is treated as no id. With OID 5, IsDifferentOid(0) is false and IsDifferentOid(7)
        /// is true.
        /// </summary>
        public bool IsDifferentOid(long oid)
        {
            return oid != 0 && oid != OID;
        }
    }
}
