/*
 * Copies person master field names, each keyed by culture and field number, between the entity and
 * domain objects.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
	internal class PersonMasterFieldNamingMapper : IPersonMasterFieldNamingMapper
	{
		#region Implementation of ICreateDomainObjectMapper<out DomPersonMasterFieldNaming,in efPersonMasterFieldNaming>

		public DomPersonMasterFieldNaming MapToDomainObject(efPersonMasterFieldNaming entityObject)
		{
		    if (null == entityObject)
                return null;

            // FieldNumber is cast through byte before becoming the enum, which keeps only the low
            // 8 bits. For example, 3 stays 3 and 260 becomes 4.
            return new DomPersonMasterFieldNaming()
		    {
                Culture = (FieldNameCulture) entityObject.Culture,
		        FieldNumber = (MasterDataFieldNumber) ((byte) entityObject.FieldNumber),
		        FieldName = entityObject.FieldName
		    };
		}

	    public void MapToEntityObject(DomPersonMasterFieldNaming domainObject, efPersonMasterFieldNaming entityObject)
	    {
	        // Nothing is written when either argument is null, and the entity is updated in place.
	        if (null == entityObject || null == domainObject)
                return;

	        entityObject.Culture = (int) domainObject.Culture;
	        entityObject.FieldNumber = (int) domainObject.FieldNumber;
	        entityObject.FieldName = domainObject.FieldName;
        }

		#endregion
	}
}
