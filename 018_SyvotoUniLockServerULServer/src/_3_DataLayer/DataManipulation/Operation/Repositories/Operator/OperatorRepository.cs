/*
 * Reads and writes operator rows through an Entity Framework context that each public method gets
 * from the injected factory and disposes before returning, so calls share only the mapper. Loads
 * and saves go through FullOperator, which eagerly includes the group memberships, and the mapper
 * converts between rows and DomOperator objects. Save and ResetAdminLogin change tracked entities
 * and commit with SaveChanges. Delete and SetLastUsedMembership use Z.EntityFramework.Plus batch
 * statements that run at once against the database. Validation methods treat an operatorId of 0 as
 * a not-yet-saved operator, and most queries report no rows as EmptyResultSet rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Operator
{
    public class OperatorRepository : IOperatorRepository, IObjectRepository
    {
        #region fields

        /// <summary>
        /// Source of a fresh data context for every call; it is never null after construction.
        /// </summary>
        private readonly Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory.IDataLayerOperationFactory m_DatabaseProvider;
        /// <summary>
        /// Created here rather than injected, so every instance uses the same concrete mapper for
        /// both directions of conversion.
        /// </summary>
        private readonly EfConverters.IOperatorMapper m_OperatorMapper;

        #endregion

        public OperatorRepository(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentNullException("databaseProvider");
            m_OperatorMapper = new EfConverters.OperatorMapper();
        }


        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary)
        {
            using (var UniLockContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Keys are OIDs, so equal names do not collide; the whole table is read and
                // materialized before the context is disposed.
                oidDictionary = new dbOIDDictionary(UniLockContext.Operators.ToDictionary(o => o.OID, o => o.Name));

                return oidDictionary.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }
        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary)
        {
            using (var UniLockContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToDictionary throws on a repeated Guid, so this relies on Guids staying unique,
                // which IsGuidUnique is there to check before saving.
                guidDictionary = UniLockContext.Operators
                    .ToDictionary(o => o.Guid, o => o.Name);

                return guidDictionary.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }
        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList)
        {
            using (var UniLockContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToList runs the query while the context is still open; returning the bare query
                // would fail once the using block disposes the context.
                identifierList = UniLockContext.Operators.Select(x => new ObjectIdentifiers() { Oid = x.OID, Name = x.Name, Guid = x.Guid }).ToList();

                return identifierList.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }
        public UniLockDBResult Delete(long oid)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The batch Delete runs immediately without SaveChanges and returns the number of
                // rows removed, which alone decides the result.
                var opsCount = context.Operators.Where(loc => loc.OID == oid).Delete();
                // Language rows that point at this operator are removed even when no operator row
                // matched, and their count does not affect the result.
                context.Languages.Where(l => l.Operator_OID == oid).Delete();
                return opsCount > 0 ? UniLockDBResult.OK : UniLockDBResult.NotFound;
            }
        }
        public UniLockDBResult GetName(out string name, long operatorId)
        {
            name = string.Empty;
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // FirstOrDefault yields null for an unknown id; a null or empty name both end as
                // EmptyResultSet below.
                name = context.Operators.Where(o => o.OID == operatorId).Select(x => x.Name).FirstOrDefault();
            }

            if (!string.IsNullOrEmpty(name))
                return UniLockDBResult.OK;
            return UniLockDBResult.EmptyResultSet;
        }
        public UniLockDBResult GetObjectCount(out int objectCount)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // An empty table still returns OK with a count of 0.
                objectCount = context.Operators.Count();

                return UniLockDBResult.OK;
            }
        }
        public UniLockDBResult Save(out long operatorId, DomOperator domOperator)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                efOperators efOperator = null;

                // An existing operator is loaded with its memberships so the mapper can update
                // them on the tracked entity.
                if (!domOperator.IsNewObject())
                {
                    efOperator = FullOperator(context)
                        .FirstOrDefault(o => o.OID == domOperator.OID);
                }

                // If the domain object claims an OID that is not in the table, the code falls
                // through and inserts a new row under a newly computed OID.
                if (efOperator != null)
                {
                    operatorId = efOperator.OID;
                }
                else
                {
                    // The new OID is the current maximum plus one, or the operator base OID plus
                    // one for an empty table; for example, with a highest OID of 1005 the new
                    // operator gets 1006.
                    operatorId = (context.Operators.Any() ? context.Operators.Max(o => o.OID) : UniLockOID.GetBaseOID(UniLockObjectType.Operator)) + 1;

                    efOperator = new efOperators()
                    {
                        OID = operatorId,
                        Guid = domOperator.Guid
                    };

                    // The entity is tracked before mapping, so the values the mapper writes next
                    // are part of the insert.
                    context.Operators.Add(efOperator);
                }

                // OID and Guid are set above; the mapper fills in the remaining fields from the
                // domain object.
                m_OperatorMapper.MapToEntityObject(domOperator, efOperator);

                context.SaveChanges();

                return UniLockDBResult.OK;
            }
        }
        public UniLockDBResult LoadAll(out List<DomOperator> operators, ProgramCreator programCreator, long operatorCreator)
        {
            operators = new List<DomOperator>();

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // programCreator is cast to int to compare with the stored column; only operators
                // matching both creator values are returned.
                foreach (var efOperator in FullOperator(context)
                        .Where(o => o.OperatorCreator == operatorCreator && o.ProgramCreator == (int)programCreator))
                {
                    operators.Add(MapDomOperator(efOperator));
                }

                return operators.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        /// <summary>
        /// Returns null when no operator has this login name; callers must check for that.
        /// </summary>
        public DomOperator LoadOperator(string userName)
        {
            DomOperator domOperator = null;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var efOperator = FullOperator(context)
                    .FirstOrDefault(o => o.LoginName == userName);

                if (efOperator != null)
                {
                    MapOperator(efOperator, out domOperator);
                }
            }
            return domOperator;
        }

        public DomOperator LoadOperator(long id)
        {
            DomOperator domOperator = null;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var efOperator = FullOperator(context)
                    .FirstOrDefault(o => o.OID == id);

                if (efOperator != null)
                {
                    MapOperator(efOperator, out domOperator);
                }
            }
            return domOperator;
        }

        public DomOperator LoadOperator(Guid id)
        {
            DomOperator domOperator = null;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var efOperator = FullOperator(context)
                    .FirstOrDefault(o => o.Guid == id);

                if (efOperator != null)
                {
                    MapOperator(efOperator, out domOperator);
                }
            }
            return domOperator;
        }

        public UniLockDBResult IsGuidUnique(long operatorId, Guid id)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // With operatorId 0 any row holding the Guid is a clash; the next check then
                // repeats the test, excluding only a row with OID 0.
                if (operatorId == 0)
                {
                    if (context.Operators.Any(x => x.Guid == id))
                        return UniLockDBResult.GuidNotUnique;
                }
                
                // Excludes the operator's own row, so an existing operator 1006 keeping its own
                // Guid gets OK, while another row holding it gives GuidNotUnique.
                if (context.Operators.Any(x => x.OID != operatorId && x.Guid == id))
                    return UniLockDBResult.GuidNotUnique;

                return UniLockDBResult.OK;
            }
        }


        public UniLockDBResult IsNameValid(long operatorId, string name)
        {
            // An empty name is rejected before any database access.
            if (string.IsNullOrEmpty(name))
            {
                return UniLockDBResult.NameEmpty;
            }
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                if (operatorId == 0)
                {
                    if (context.Operators.Any(o => o.Name == name))
                        return UniLockDBResult.NotUnique;
                }
                
                // As in IsGuidUnique, the operator's own row is skipped so renaming to its current
                // name is allowed.
                if (context.Operators.Any(o => o.OID != operatorId && o.Name == name))
                    return UniLockDBResult.NotUnique;

                return UniLockDBResult.OK;
            }
        }
        public UniLockDBResult IsLoginNameValid(long operatorId, string loginName)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {

                // Unlike IsNameValid, the empty check happens after the context is opened, but the
                // result is the same.
                if (string.IsNullOrEmpty(loginName))
                {
                    return UniLockDBResult.LoginNameEmpty;
                }

                if (operatorId == 0)
                {

                    if (context.Operators.Any(o => o.LoginName == loginName))
                        return UniLockDBResult.LoginNameNotUnique;
                }
                if (context.Operators.Any(o => o.OID != operatorId && o.LoginName == loginName))
                    return UniLockDBResult.LoginNameNotUnique;

                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult ResetAdminLogin(out Guid resetOperatorGuid)
        {
            resetOperatorGuid = Guid.Empty;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                //Get Admin Operator
                var efOperator = context.Operators.FirstOrDefault(o => o.OperatorType == 2);

                // When no operator has this type, nothing is changed, SaveChanges writes nothing
                // and the method still returns OK with Guid.Empty.
                if (efOperator != null)
                {
                    // Login name returns to the resource value, the password is emptied and the
                    // remembered membership is cleared.
                    efOperator.LoginName = UnilockResources.UniLockOperatorLogInName_Admin;
                    efOperator.Password = string.Empty;
                    efOperator.LastUsedMembership_Guid = null;

                    resetOperatorGuid = efOperator.Guid;
                }
                context.SaveChanges();

                return UniLockDBResult.OK;
            }
        }

        public void SetLastUsedMembership(Guid operatorGuid, Guid? membershipGuid)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The batch Update sets only LastUsedMembership_Guid and runs immediately; no
                // matching Guid updates no rows without error, and a null membershipGuid clears
                // the value.
                context.Operators
                    .Where(x => x.Guid == operatorGuid)
                    .Update(x => new efOperators() { LastUsedMembership_Guid = membershipGuid });
            }
        }

        public Dictionary<long, string> PerformSearch(string searchParam)
        {
            using(var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Matches the search text as a substring of name, login name or note; results are
                // keyed by OID and materialized before the context closes.
                return context.Operators
                    .Where(x => x.Name.Contains(searchParam) 
                    || x.LoginName.Contains(searchParam)
                    || x.Note.Contains(searchParam))
                    .ToDictionary(k => k.OID, v => v.Name);

            }
        }


        #region Non Interface Methods

        /// <summary>
        /// Eager loading lets the mapper read OperatorGroupMembership after the context has been
        /// disposed.
        /// </summary>
        private static IQueryable<efOperators> FullOperator(UniLockDataContext context) => context.Operators.Include(o => o.OperatorGroupMembership);

        /// <summary>
        /// Out-parameter form of MapDomOperator used by the LoadOperator overloads.
        /// </summary>
        private void MapOperator(efOperators efOperator, out DomOperator domOperator)
        {
            domOperator = MapDomOperator(efOperator);
        }

        private DomOperator MapDomOperator(efOperators efOperator)
        {
            return m_OperatorMapper.MapToDomainObject(efOperator);
        }

        #endregion
    }
}
