/*
 * Copies language settings per operator and PC between the entity and domain objects, field by
 * field.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
	internal class LanguageSetupMapper : ILanguageSetupMapper
	{
		#region Implementation of ICreateDomainObjectMapper<out DomLanguage,in efLanguages>

		public DomLanguage MapToDomainObject(efLanguages entityObject)
		{
		    if (null == entityObject)
                return null;

            // IsInstallPc is nullable in the entity, and GetValueOrDefault reads a null as false.
            return new DomLanguage()
		    {
		        OperatorId = entityObject.Operator_OID,
		        PcName = entityObject.PcName,
		        IsPc = entityObject.IsPc,
		        IetfLanguageTag = entityObject.Language,
		        IsInstallPc = entityObject.IsInstallPc.GetValueOrDefault()
		    };
		}

	    public void MapToEntityObject(DomLanguage domainObject, efLanguages entityObject)
	    {
	        // Nothing is written when either argument is null. The entity instance supplied by the
	        // caller is filled in place.
	        if (null == entityObject || null == domainObject)
	            return;

	        entityObject.Operator_OID = domainObject.OperatorId;
	        entityObject.PcName = domainObject.PcName;
	        entityObject.IsPc = domainObject.IsPc;
	        entityObject.Language = domainObject.IetfLanguageTag;
	        entityObject.IsInstallPc = domainObject.IsInstallPc;
	    }

	    #endregion
	}
}
