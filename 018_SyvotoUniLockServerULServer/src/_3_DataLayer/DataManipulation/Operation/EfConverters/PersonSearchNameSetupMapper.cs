using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Maps the person search name field layout, using the same rules as the picture path layout.
    /// </summary>
    internal class PersonSearchNameSetupMapper : IPersonSearchNameSetupMapper
    {
        #region ICreateDomainObjectMapper<DomPersonMasterFieldSetup,efPersonSearchNameSetup> Members

        public DomPersonMasterFieldSetup MapToDomainObject(efPersonSearchNameSetup entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // A null field number becomes -1. A null master field becomes 0. Stored values above
            // 255 are truncated by the byte cast.
            var masterFieldSetup = new DomPersonMasterFieldSetup
            {
                OID = entityObject.OID,
                FieldNumber = entityObject.FieldNumber ?? -1,
                LeadingSeparator = entityObject.LeadingSeparator,
                MasterDataFieldNumber = (MasterDataFieldNumber) (entityObject.MasterDataFieldNumber == null
                                                                     ? 0
                                                                     : (byte) entityObject.MasterDataFieldNumber.Value)
            };

            return masterFieldSetup;
        }

        /// <summary>
        /// Map person search name data object, to an
        /// person search name Entity object.
        /// </summary>
        /// <param name="domainObject">A domain object, with the state that are to be 
        /// copied to the entity object.</param>
        /// <param name="entityObject">An entity object that will receive sate from
        /// the domain object - e.g. a database object.</param>
        public void MapToEntityObject(DomPersonMasterFieldSetup domainObject, efPersonSearchNameSetup entityObject)
        {
            // Null arguments are ignored silently and nothing is copied.
            if (entityObject == null || domainObject == null)
            {
                return;
            }
            // A domain OID of 0 takes the entity's OID instead of overwriting it.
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
            entityObject.MasterDataFieldNumber = (int) domainObject.MasterDataFieldNumber;
        }

        #endregion
    }
}
