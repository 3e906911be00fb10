namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroup
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataContracts.Structs;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

    using Z.EntityFramework.Plus;

    /// <summary>
    /// Each public method opens its own data context and disposes it before returning, so entities
    /// never outlive the call.
    /// </summary>
    public class OperatorGroupRepository : IOperatorGroupRepository
                                                   {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly OperatorGroupMapper        m_OperatorGroupMapper;
        private static readonly object              m_SaveLock = new object();

        public OperatorGroupRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null provider is rejected here, so later calls never check it again.
            this.m_DatabaseProvider    = databaseProvider ?? throw new ArgumentException("IDatabaseFactory must be provided");
            this.m_OperatorGroupMapper = new OperatorGroupMapper();
        }

        #region Public methods

        /// <summary>
        /// Loads a full dictionary of OIDs and Names, where the OID is the key and the name is the value.
        /// </summary>
        /// <param name="oidDictionary">Dictionary containing the OIDs and names of all Operator Groups.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToDictionary throws if two groups share an OID; an empty table gives an empty
                // dictionary and EmptyResultSet, not an error.
                var elements  = context.OperatorGroups.ToDictionary(o => o.OID, o => o.Name);
                oidDictionary = new dbOIDDictionary(elements);
                return oidDictionary.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        /// <summary>
        /// Loads a full dictionary of GUIDs and Names, where the GUID is the key and the name is the value.
        /// </summary>
        /// <param name="guidDictionary">Dictionary containing the GUIDs and names of all Operator Groups.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Throws on a duplicate Guid, since the Guid becomes the dictionary key.
                guidDictionary = context.OperatorGroups.ToDictionary(o => o.Guid, o => o.Name);
                return guidDictionary.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        /// <summary>
        /// Returns a list of object identifiers for all operator groups.
        /// </summary>
        /// <param name="identifierList">The object identifiers.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList)
        {
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToList runs the query before the context is disposed; a deferred query would
                // fail once the using block ends.
                identifierList = context.OperatorGroups
                                        .Select(
                                                x => new ObjectIdentifiers()
                                                         {
                                                             Oid = x.OID, Name = x.Name, Guid = x.Guid
                                                         })
                                        .ToList();
                return identifierList.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        /// <summary>
        /// Deletes a operator group by its object identifier.
        /// </summary>
        /// <param name="oid">Object identifier</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult Delete(long oid)
        {
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // This is a bulk delete run directly in the database, so SaveChanges is not needed
                // and no entities are loaded; zero affected rows means NotFound.
                var returnvalue = context.OperatorGroups.Where(loc => loc.OID == oid).Delete() > 0 ? UniLockDBResult.OK : UniLockDBResult.NotFound;
                return returnvalue;
            }
        }

        /// <summary>
        /// Loads a Operator Group Name from its OID.
        /// </summary>
        /// <param name="name">The loaded name.</param>
        /// <param name="operatorGroupId">ID of the Operator Group.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult GetName(out string name, long operatorGroupId)
        {
            name = string.Empty;

            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // FirstOrDefault yields null when no group matches, which overwrites the empty
                // default set above.
                name = context.OperatorGroups.Where(o => o.OID == operatorGroupId).Select(x => x.Name).FirstOrDefault();
            }

            // A missing group and a group with an empty name both report EmptyResultSet.
            if (!string.IsNullOrEmpty(name))
            {
                return UniLockDBResult.OK;
            }

            return UniLockDBResult.EmptyResultSet;
        }

        /// <summary>
        /// Counts the operator groups.
        /// </summary>
        /// <param name="objectCount">Number of operator groups.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult GetObjectCount(out int objectCount)
        {
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                objectCount = context.OperatorGroups.Count();
                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Returns NameEmpty for null or empty names; otherwise NotUnique if another group already
        /// uses the name. An ID of 0 means a new group, so every existing name counts as a clash.
        /// </summary>
        public UniLockDBResult IsNameValid(long operatorGroupId, string name)
        {
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                if (string.IsNullOrEmpty(name))
                {
                    return UniLockDBResult.NameEmpty;
                }

                if (operatorGroupId == 0)
                {
                    var identicalName = context.OperatorGroups.Any(o => o.Name == name);

                    if (identicalName)
                    {
                        return UniLockDBResult.NotUnique;
                    }
                }

                // For an existing group its own row is excluded, so keeping the current name is
                // allowed. For ID 0 this repeats the check above, since no row has OID 0 after the
                // earlier check.
                var equalName = context.OperatorGroups.Any(o => ((o.OID != operatorGroupId) && (o.Name == name)));

                if (equalName)
                {
                    return UniLockDBResult.NotUnique;
                }

                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Updates the group with the given OID if it exists; otherwise inserts it under a newly
        /// allocated OID, which is returned through operatorGroupId.
        /// </summary>
        public UniLockDBResult Save(DomOperatorGroup operatorGroup, out long operatorGroupId)
        {
            lock (m_SaveLock)
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                efOperatorGroups operatorGroupEntity = null;

                if (!operatorGroup.IsNewObject())
                {
                    // Rights are loaded with the group so the mapper works on the current
                    // collection rather than an empty one.
                    operatorGroupEntity =
                        context.OperatorGroups.Include(o => o.OperatorGroupRights)
                               .FirstOrDefault(o => o.OID == operatorGroup.OID);
                }

                // A non-new object whose OID is no longer in the table falls through to the insert
                // branch and receives a fresh OID.
                if (operatorGroupEntity != null)
                {
                    operatorGroupId = operatorGroupEntity.OID;
                }
                else
                {
                    // The new OID is one above the current maximum, or one above the base OID for
                    // the type when the table is empty. For example, if the highest OID is 2005,
                    // the new group gets 2006. The max is read and the insert saved under one lock,
                    // so concurrent saves in this process cannot compute the same value.
                    operatorGroupId = (context.OperatorGroups.Any()
                                           ? context.OperatorGroups.Select(o => o.OID).Max()
                                           : UniLockOID.GetBaseOID(UniLockObjectType.OperatorGroup)) + 1;
                    operatorGroupEntity = new efOperatorGroups { OID = operatorGroupId };
                    // Empty collections are set before mapping so the mapper can add to them on a
                    // new entity.
                    operatorGroupEntity.OperatorGroupRights = new List<efOperatorGroupRights>();
                    operatorGroupEntity.OperatorGroupMembership = new List<efOperatorGroupMembership>();
                    context.OperatorGroups.Add(operatorGroupEntity);
                }

                this.m_OperatorGroupMapper.MapToEntityObject(operatorGroup, operatorGroupEntity);
                context.SaveChanges();

                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Loads all operators using a operator group.
        /// </summary>
        /// <param name="usedByObjects">The using objects name's.</param>
        /// <param name="operatorGroupId">The operator group identifier.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult LoadOperatorsUsingOperatorGroup(out dbOIDDictionary usedByObjects, Guid operatorGroupId)
        {
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Matches on the group Guid, not the OID, through each operator's memberships; an
                // operator is listed once even if it has several memberships to the group.
                var operators =
                    context.Operators.Include(o => o.OperatorGroupMembership)
                        .Where(o => o.OperatorGroupMembership.Any(m => m.OperatorGroup_Guid == operatorGroupId))
                        .ToDictionary(o => o.OID, o => o.Name);
                usedByObjects = new dbOIDDictionary(operators);
                return usedByObjects.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        /// <summary>
        /// Loads a Operator Group domain object from its ID.
        /// </summary>
        /// <param name="operatorGroupId">ID of the Operator Group.</param>
        /// <returns>Operator group domain object.</returns>
        public DomOperatorGroup LoadOperatorGroupById(long operatorGroupId)
        {
            DomOperatorGroup operatorGroupDomain;
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // The result is null when no group has this OID, and it is passed to the mapper
                // unchanged.
                var operatorGroup =
                    context.OperatorGroups.Include(o => o.OperatorGroupRights)
                        .FirstOrDefault(g => g.OID == operatorGroupId);
                operatorGroupDomain = this.m_OperatorGroupMapper.MapToDomainObject(operatorGroup);
            }

            return operatorGroupDomain;
        }

        /// <summary>
        /// Loads operator group using the specfied guid.
        /// </summary>
        /// <param name="id">The identifier for the operator group.</param>
        /// <returns>A operator group domain object.</returns>
        public DomOperatorGroup LoadOperatorGroupById(Guid id)
        {
            DomOperatorGroup operatorGroupDomain;
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                var operatorGroup =
                    context.OperatorGroups.Include(o => o.OperatorGroupRights).FirstOrDefault(g => g.Guid == id);
                operatorGroupDomain = this.m_OperatorGroupMapper.MapToDomainObject(operatorGroup);
            }

            return operatorGroupDomain;
        }

        public Dictionary<long, string> PerformSearch(string searchParam)
        {
            using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
            {
                // Matches the search text as a substring of either Name or Note.
                return context.OperatorGroups.Where(x => x.Name.Contains(searchParam) || x.Note.Contains(searchParam))
                        .ToDictionary(k => k.OID, v => v.Name);
            }
        }

        #endregion
    }
}
