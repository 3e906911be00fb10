/*
 * Copies general element records between entity and domain form. Reading turns each null column
 * into a default value. Writing stores only the value columns whose flag is set in ValidFields and
 * writes null for the rest.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
	internal class GeneralElementMapper : IGeneralElementMapper
	{
		#region Implementation of ICreateDomainObjectMapper<out DomGeneralElement,in efGeneralElement>

		public DomGeneralElement MapToDomainObject(efGeneralElement entityObject)
		{
		    if (null == entityObject)
                return null;

            // Null columns become defaults: 0 flags, 0 number, an empty string, false, and
            // MinValueDB for the date. A stored null date therefore reads back as MinValueDB.
            return new DomGeneralElement()
		    {
		        ElementType = (GeneralElementType) entityObject.GeneralElementType,
		        Description = entityObject.Description,
		        ValidFields = (GeneralElementValidField) (entityObject.ValidFields ?? default(int)),
		        NumberValue = entityObject.NumberValue ?? default(long),
		        TextValue = entityObject.TextValue ?? string.Empty,
		        BoolValue = entityObject.BoolValue ?? default(bool),
		        DateTimeValue = entityObject.DateValue ?? DatetimeExtensions.MinValueDB
		    };
		}

	    public void MapToEntityObject(DomGeneralElement domainObject, efGeneralElement entityObject)
	    {
	        // Nothing is written when either argument is null. Otherwise the entity is updated in
	        // place.
	        if (null == entityObject || null == domainObject)
	            return;

	        entityObject.GeneralElementType = (int) domainObject.ElementType;
	        entityObject.Description = domainObject.Description;
	        entityObject.ValidFields = (int) domainObject.ValidFields;
	        // Each value column follows its flag. With ValidFields = Text | Boolean, for example,
	        // NumberValue and DateValue become null while TextValue and BoolValue are kept.
	        entityObject.NumberValue = domainObject.ValidFields.HasFlag(GeneralElementValidField.Number)
	            ? (int?) domainObject.NumberValue
	            : null;
	        entityObject.TextValue = domainObject.ValidFields.HasFlag(GeneralElementValidField.Text)
	            ? domainObject.TextValue
	            : null;
	        entityObject.BoolValue = domainObject.ValidFields.HasFlag(GeneralElementValidField.Boolean)
	            ? domainObject.BoolValue
                : null;
	        // A flagged date is stored only when it is not earlier than MinValueDB; any earlier
	        // date is written as null.
	        if (domainObject.ValidFields.HasFlag(GeneralElementValidField.DateTime) 
                && domainObject.DateTimeValue >= SharedLibrary.TypeExtensions.DatetimeExtensions.MinValueDB)
            {
	            entityObject.DateValue = domainObject.DateTimeValue;
            }
	        else
	        {
	            entityObject.DateValue = null;
	        }
        }

		#endregion
	}
}
