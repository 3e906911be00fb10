/*
 * Converts operators between entity and domain form. Reading replaces missing values with defaults
 * and keeps the auto logout delay at 1 or more. Writing decides from CreatedTime and OID whether
 * the operator is new. It stamps the timestamps on both objects, so the caller's domain object
 * reflects what was stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
	internal class OperatorMapper : IOperatorMapper
	{
		#region Implementation of ICreateDomainObjectMapper<out DomOperator,in efOperators>

		public DomOperator MapToDomainObject(efOperators entityObject)
		{
		    if (null == entityObject)
                return null;

            // Null Created and Updated become MinValueDB, null AutoLogoutEnabled becomes false,
            // and null OperatorType becomes 0. AutoLogoutDelay is clamped to at least 1: null
            // gives 1, 0 gives 1, -5 gives 1 and 10 stays 10.
            return new DomOperator()
		    {
		        //
                // DomainBaseIdentity required properties
                //

		        OID = entityObject.OID,
                ObjectName = entityObject.Name,

                Guid = entityObject.Guid,

                //
                // DomainBaseHistory required properties
                //

                CreatedTime = entityObject.Created ?? DatetimeExtensions.MinValueDB,
                UpdatedTime = entityObject.Updated ?? DatetimeExtensions.MinValueDB,

                //
                // DomainBaseNote required properties
                //

                Note = entityObject.Note,

                //
                // own properties
                //
                LoginName = entityObject.LoginName,
                Password = entityObject.Password,
                AutoLogoutEnabled = entityObject.AutoLogoutEnabled.GetValueOrDefault(),
                AutoLogoutDelay = Math.Max(entityObject.AutoLogoutDelay ?? 1, 1),
		        OperatorType = (Common.Types.DataContracts.Enums.OperatorType) (entityObject.OperatorType ?? 0),
		        OperatorCreator = entityObject.OperatorCreator,
                ProgramCreator = entityObject.ProgramCreator,
                LastUsedMembershipGuid = entityObject.LastUsedMembership_Guid,
                ExternalId = entityObject.ExternalId
            };
		}

	    public void MapToEntityObject(DomOperator domainObject, efOperators entityObject)
	    {

	        // Nothing is written when either argument is null.
	        if (null == domainObject || null == entityObject)
	            return;

            // The operator counts as new if CreatedTime is at or below MinValueDB or OID is 0. A
            // new operator gets the current local time as Created and MinValueDB as Updated. An
            // existing one keeps Created, and Updated is set to now. Both cases assign the values
            // back onto the domain object as well.
            if (domainObject.CreatedTime <= DatetimeExtensions.MinValueDB || domainObject.OID == 0)
	        {
	            entityObject.Created = domainObject.CreatedTime = System.DateTime.Now;
	            entityObject.Updated = domainObject.UpdatedTime = DatetimeExtensions.MinValueDB;
	        }
	        else
	        {
	            entityObject.Created = domainObject.CreatedTime;
	            entityObject.Updated = domainObject.UpdatedTime = System.DateTime.Now;
	        }

	        // A nonzero domain OID wins. A zero domain OID is filled from the entity instead.
	        if(domainObject.OID != 0)
	            entityObject.OID = domainObject.OID;
            else
	            domainObject.OID = entityObject.OID;
            entityObject.Guid = domainObject.Guid;
            entityObject.Name = domainObject.ObjectName;
	        // A null note is stored as an empty string.
	        entityObject.Note = domainObject.Note ?? string.Empty;

	        entityObject.LoginName = domainObject.LoginName;
	        entityObject.Password = domainObject.Password;
	        entityObject.AutoLogoutEnabled = domainObject.AutoLogoutEnabled;
	        entityObject.AutoLogoutDelay = domainObject.AutoLogoutDelay;
	        entityObject.OperatorType = (int) domainObject.OperatorType;
	        // Missing creator values are stored as 0 because the entity columns are not nullable
	        // here.
	        entityObject.OperatorCreator = domainObject.OperatorCreator ?? default(long);
	        entityObject.ProgramCreator = domainObject.ProgramCreator ?? default(int);
            entityObject.ExternalId = domainObject.ExternalId;

            entityObject.LastUsedMembership_Guid = domainObject.LastUsedMembershipGuid;
	    }

        #endregion
    }
}
