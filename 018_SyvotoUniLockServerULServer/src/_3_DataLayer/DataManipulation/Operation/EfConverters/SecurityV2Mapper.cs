/*
 * Maps security settings between the database row and DomainSecurityV2, storing the encryption key
 * as a hex string and the net ID in a nullable column.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class SecurityV2Mapper : ISecurityV2Mapper
    {
        #region ISecurityV2Mapper Members

        public DomainSecurityV2 MapToDomainObject(efSecurity_V2 entityObject)
        {
            var security = new DomainSecurityV2();
            security.OID = entityObject.OID;
            security.SetEncryptionFromHexString(entityObject.EncryptionKey);
            security.AccessCode = entityObject.AccessCode;
            // NetID defaults to 0 and is replaced only when the column has a value.
            security.NetID = 0;
            if (entityObject.NetId != null)
            {
                security.NetID = (ushort)entityObject.NetId.Value;
            }
            return security;
        }

        public efSecurity_V2 MapToEntityObject(DomainSecurityV2 domainObject)
        {
            // NetId is always set when writing, so a domain NetID of 0 is stored as 0, not null.
            return new efSecurity_V2
                   {
                       NetId = domainObject.NetID,
                       AccessCode = domainObject.AccessCode,
                       OID = (int)domainObject.OID,
                       EncryptionKey = domainObject.EncryptionKey.ToHexString()
                   };
        }

        #endregion
    }
}
