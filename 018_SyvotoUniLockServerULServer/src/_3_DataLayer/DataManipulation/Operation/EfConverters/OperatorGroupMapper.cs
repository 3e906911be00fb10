/*
 * Maps operator groups and their access rights between entity and domain form. Reading gives
 * System groups a generated Full rights set and ignores stored rights. Other group types get their
 * stored rights mapped one by one. Writing keeps rights only for User groups and stores an empty
 * list for every other type. The two MapToEntityObject overloads call each other in this way. The
 * group-level overload fills an existing entity, and the right-level one creates a new entity.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
	internal class OperatorGroupMapper : IOperatorGroupMapper
	{
		#region Implementation of ICreateDomainObjectMapper<out DomOperator,in efOperatorGroups>

         /// <summary>
            /// Maps from database entity to domain object.
        /// </summary>
		public DomOperatorGroup MapToDomainObject(efOperatorGroups entityObject)
		{
		    if (null == entityObject)
                return null;

            // Missing Created or Changed timestamps are read as MinValueDB.
            var opgroup = new DomOperatorGroup
            {
                //
                // DomainBaseIdentity required properties
                //

                Guid = entityObject.Guid,
                OID = entityObject.OID,
                ObjectName = entityObject.Name,

                //
                // DomainBaseHistory required properties
                //

                CreatedTime = entityObject.Created ?? DatetimeExtensions.MinValueDB,
                UpdatedTime = entityObject.Changed ?? DatetimeExtensions.MinValueDB,

                //
                // DomainBaseNote required properties
                //

                Note = entityObject.Note,
            };

		    //
		    // own properties
		    //

		    opgroup.GroupType = (OperatorGroupType)entityObject.GroupType;

            // System groups always get template rights built with AccessRight.Full for their own
            // Guid, whatever the database holds.
            if(opgroup.GroupType == OperatorGroupType.System)
            {
                opgroup.OperatorRights = OperatorRights.CreateTemplateRights(AccessRight.Full, opgroup.Guid).ToList();
            }
            else
            {
                // A null rights collection gives an empty list. Each right row goes through the
                // efOperatorGroupRights overload of MapToDomainObject.
                opgroup.OperatorRights = entityObject.OperatorGroupRights?.Select(MapToDomainObject).ToList() ?? new List<DomOperatorRight>();
            }
            return opgroup;
		}

        /// <summary>
        /// Returns an entity database object mapped from Domain object.
        /// </summary>
	    public void MapToEntityObject(DomOperatorGroup domainObject, efOperatorGroups entityObject)
	    {
	        // Nothing is written when either argument is null. After that, a nonzero domain OID
	        // overwrites the entity OID, and a zero domain OID is filled from the entity.
	        if (null == entityObject || null == domainObject)
	            return;

	        //
	        // DomainBaseIdentity properties
	        //

	        if(domainObject.OID != 0)
	            entityObject.OID = domainObject.OID;
            else
	            domainObject.OID = entityObject.OID;

	        entityObject.Guid = domainObject.Guid;

	        //
	        // DomainBaseHistory properties
	        //

	        if (domainObject.CreatedTime <= DatetimeExtensions.MinValueDB)
	        {
	            // A CreatedTime at or below MinValueDB marks a new group. It gets the current
	            // local time as Created, and Changed is reset to MinValueDB.
	            entityObject.Created = System.DateTime.Now;
	            entityObject.Changed = DatetimeExtensions.MinValueDB;
            }
	        else
	        {
	            // An existing group keeps its creation time, and Changed is stamped with the
	            // current local time on every write.
	            entityObject.Created = domainObject.CreatedTime;
	            entityObject.Changed = System.DateTime.Now;
            }

            //
            // DomainBaseName required properties
            //

	        entityObject.Name = domainObject.ObjectName;

	        //
	        // DomainBaseNote required properties
	        //

	        entityObject.Note = domainObject.Note ?? string.Empty;


            //
            // own properties
            //
	        entityObject.GroupType = (int)domainObject.GroupType;

            //
            // Only User Groups are allowed to configure access rights.
            // Other Groups are allowed only 'Full' control.
            //
	        entityObject.OperatorGroupRights = domainObject.GroupType == OperatorGroupType.User
	            ? domainObject.OperatorRights.Select(MapToEntityObject).ToList()
	            : new List<efOperatorGroupRights>();
		}
		#endregion

		#region Implementation of ICreateDomainObjectMapper<out DomOperatorRight,in efOperatorGroupRights>

		/// <summary>
		/// Maps one stored right. A null AccessRight column becomes access right value 0.
		/// </summary>
		public DomOperatorRight MapToDomainObject(efOperatorGroupRights entityObject)
		{
		    if (null == entityObject)
                return null;

		    return new DomOperatorRight()
		    {
		        OperatorGroupId = entityObject.OperatorGroup_Guid,
		        RightObjectType = (UniLockObjectType)entityObject.ObjectType,
		        SubRightObjectType = (UniLockObjectType)entityObject.SubObjectType,
		        AccessRight = (AccessRight) (entityObject.AccessRight ?? 0)
                };
		}

	    /// <summary>
	    /// Builds a new right entity rather than filling one, so the group mapper can project the
	    /// domain list straight into a fresh collection.
	    /// </summary>
	    public efOperatorGroupRights MapToEntityObject(DomOperatorRight domainObject)
	    {
	        if (null == domainObject)
                return null;

		    // AccessRight is narrowed to short to match the entity column.
		    return new efOperatorGroupRights()
	        {
                OperatorGroup_Guid = domainObject.OperatorGroupId,
	            ObjectType = (int)domainObject.RightObjectType,
	            SubObjectType = (int)domainObject.SubRightObjectType,
	            AccessRight = (short) domainObject.AccessRight
	        };
        }

        #endregion
    }
}
