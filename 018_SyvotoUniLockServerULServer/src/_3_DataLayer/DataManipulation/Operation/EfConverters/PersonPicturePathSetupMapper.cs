using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Maps the person picture path field layout. Its domain type is shared with the search name
    /// layout.
    /// </summary>
    internal class PersonPicturePathSetupMapper : IPersonPicturePathSetupMapper
    {
        #region ICreateDomainObjectMapper<DomPersonMasterFieldSetup,efPersonPicturePathSetup> Members

        public DomPersonMasterFieldSetup MapToDomainObject(efPersonPicturePathSetup entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // A null field number becomes -1. A null master field becomes 0. A stored number above
            // 255 is truncated by the byte cast before the enum conversion.
            var masterFieldSetup = new DomPersonMasterFieldSetup
                                       {
                                           OID = entityObject.OID,
                                           FieldNumber = entityObject.FieldNumber ?? -1,
                                           LeadingSeparator = entityObject.LeadingSeparator,
                                           MasterDataFieldNumber =
                                               (MasterDataFieldNumber)(entityObject.MasterDataFieldNumber == null 
                                                ? 0 : (byte)entityObject.MasterDataFieldNumber.Value)
                                       };

            return masterFieldSetup;
        }

        /// <summary>
        /// Map person picture group data object, to an
        /// person picture Entity object.
        /// </summary>
        /// <param name="domainObject">A domain object, with the state that are to be 
        /// copied to the entity object.</param>
        /// <param name="entityObject">An entity object that will receive sate from
        /// the domain object - e.g. a database object.</param>
        public void MapToEntityObject(DomPersonMasterFieldSetup domainObject, efPersonPicturePathSetup entityObject)
        {
            // Null arguments are ignored silently.
            if (entityObject == null || domainObject == null)
            {
                return;
            }
            // An OID of 0 on the domain side adopts the entity's OID, so an existing row keeps its
            // key.
            if (domainObject.OID != 0)
            {
                entityObject.OID = domainObject.OID;
            }
            else
            {
                domainObject.OID = entityObject.OID;
            }
            entityObject.FieldNumber = domainObject.FieldNumber;
            entityObject.LeadingSeparator = domainObject.LeadingSeparator;
            entityObject.MasterDataFieldNumber = (int)domainObject.MasterDataFieldNumber;
        }
        #endregion
    }
}
