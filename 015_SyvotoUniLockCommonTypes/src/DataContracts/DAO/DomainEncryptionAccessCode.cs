/*
 * Data contract holding an access code string and its parent's object type, built fresh or copied
 * from another instance; both constructors run Init, so each starts with ObjectType SecurityV2 and
 * an empty AccessCode.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Contracts.Dbms.Current)]
    [KnownType(typeof(EncryptionKey))]
    public class DomainEncryptionAccessCode : DomainBaseId
    {
        public DomainEncryptionAccessCode()
            : base()
        {
            Init();
        }

        public DomainEncryptionAccessCode(DomainEncryptionAccessCode other)
            : base(other)
        {
            // Init runs after base(other), so ObjectType ends as SecurityV2 whatever the base copy
            // set; a null other leaves these defaults in place.
            Init();
            if (other != null)
            {
                AccessCode = other.AccessCode;
                ParentType = other.ParentType;
            }
        }

        private void Init()
        {
            ObjectType = UniLockObjectType.SecurityV2;
            AccessCode = string.Empty;
        }

        [DataMember]
        public string AccessCode
        {
            get;
            set;
        }

        [DataMember]
        public UniLockObjectType ParentType
        {
            get;
            set;
        }
    }
}
