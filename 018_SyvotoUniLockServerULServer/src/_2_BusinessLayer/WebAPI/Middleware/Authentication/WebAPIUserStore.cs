/*
 * Backs ASP.NET Identity's user and password store with UniLock operators. The lookup methods load
 * an operator and its operator group through OperatorManipulator, and CreateAPIIdentity wraps them
 * in a WebAPIIdentity only when both were found. GetPasswordHashAsync turns the stored, encrypted
 * operator password into an Identity hash on each request, so password checks run against that
 * fresh hash. AddClaims is a separate public step, not run by the lookups, that turns the group's
 * operator rights into claims. Each such claim has an object-type name as its type and Read,
 * Update, Create or Delete as its value.
 */
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity;
using System;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication
{
    public class WebAPIUserStore : IUserPasswordStore<WebAPIIdentity, Guid>
    {
        /// <summary>
        /// Only used to map an operator group Guid to its object id; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private readonly IDataAccessUtilityClass m_DataAccessUtility;
        public IOperatorManipulator OperatorManipulator { get; set; }
        private readonly PasswordHasher m_PasswordHasher = new PasswordHasher();

        /// <summary>
        /// Leaves both dependencies unset. OperatorManipulator must be assigned through its
        /// property before any store method runs, and the two-argument FindByIdAsync needs the
        /// other constructor.
        /// </summary>
        public WebAPIUserStore()
        {
        }

        public WebAPIUserStore(IOperatorManipulator operatorManipulator,
            IDataAccessUtilityClass dataAccessUtility)
        {
            m_DataAccessUtility = dataAccessUtility;
            OperatorManipulator = operatorManipulator;
        }

        #region Implementation of IUserPasswordStore<User>

        public async Task<string> GetPasswordHashAsync(WebAPIIdentity user)
        {
            // The operator is reloaded by Id rather than read from user.Operator; a null op throws
            // on op.Password.
            OperatorManipulator.Load(out var op, out _, user.Id);
            // A null or empty stored password is hashed as the empty string; anything else is
            // decrypted first.
            string unprotected = string.IsNullOrEmpty(op.Password)
                ? op.Password ?? string.Empty
                : ULEncryption.DecryptWithUniLockKey(op.Password, true);

            // PasswordHasher salts each hash, so every call returns a different string, which
            // still verifies against the same plain password.
            return await Task.FromResult(m_PasswordHasher.HashPassword(unprotected));
        }

        public async Task<bool> HasPasswordAsync(WebAPIIdentity user)
        {
            OperatorManipulator.Load(out var op, out _, user.Id);
            // A password of only whitespace counts as absent here.
            return await Task.FromResult(!string.IsNullOrWhiteSpace(op.Password));
        }

        #endregion  Implementation of IUserPasswordStore<User>

        #region Implementation of IUserStore<User>

        ///<summary>
        /// Not implemented
        ///</summary>
        public async Task SetPasswordHashAsync(WebAPIIdentity user, string passwordHash)
        {
            await Task.FromException(new NotImplementedException());
        }

        ///<summary>
        /// Not implemented
        ///</summary>
        public async Task CreateAsync(WebAPIIdentity user)
        {
            await Task.FromException(new NotImplementedException());
        }

        ///<summary>
        /// Not implemented
        ///</summary>
        public async Task DeleteAsync(WebAPIIdentity user)
        {
            await Task.FromException(new NotImplementedException());
        }

        ///<summary>
        /// Get a user with a specific id
        ///</summary>
        public async Task<WebAPIIdentity> FindByIdAsync(Guid id)
        {
            OperatorManipulator.Load(out var op, out var operatorGroup, id);

            return await CreateAPIIdentity(op, operatorGroup);
        }

        ///<summary>
        /// Get a user with a specific id
        ///</summary>
        public async Task<WebAPIIdentity> FindByIdAsync(Guid id, Guid operatorGroupGuid)
        {
            // An unknown group Guid gives a null Oid, which is still passed on to Load.
            long? operatorGroupId = m_DataAccessUtility
                .GetObjectIdentifier(operatorGroupGuid, WebAPIUniLockObjectType.OperatorGroup)?.Oid;

            OperatorManipulator.Load(out var op, out var operatorGroup, id, operatorGroupId, true);
            return await CreateAPIIdentity(op, operatorGroup);
        }

        ///<summary>
        /// Get a user with a specific username
        ///</summary>
        public async Task<WebAPIIdentity> FindByNameAsync(string userName)
        {
            OperatorManipulator.LoadFromUserName(out var op, out var operatorGroup, userName);
            return await CreateAPIIdentity(op, operatorGroup);
        }

        public async Task UpdateAsync(WebAPIIdentity user)
        {
            await Task.FromException(new NotImplementedException());
        }

        #endregion

        private Task<WebAPIIdentity>CreateAPIIdentity(DomOperator op, DomOperatorGroup operatorGroup)
        {
			// Both the operator and its group must be present. If either is null the result is a
			// completed task holding null, which Identity treats as not found.
			return op != null && operatorGroup != null ? Task.FromResult(new WebAPIIdentity(op, operatorGroup)) : Task.FromResult<WebAPIIdentity>(null);
        }

		/// <summary>
		/// The group's right on PartitionDevice with sub-type BadgePersonalOperator acts as a gate
		/// passed to every SetClaimFromOperatorRight call, so a low gate withholds every claim made
		/// through it. Only the Sciforma branch ignores the gate. Without that right, the gate is
		/// default(AccessRight). The method assumes client.OperatorGroup and its OperatorRights are
		/// not null.
		/// </summary>
		public Task AddClaims(WebAPIIdentity client)
        {
            if (client == null)
            {
                return Task.CompletedTask;
            }
            var oprights = client.OperatorGroup.OperatorRights.ToList();
            var webAPICallRightsRights = oprights.Find(x => x.RightObjectType == UniLockObjectType.PartitionDevice && x.SubRightObjectType == UniLockObjectType.BadgePersonalOperator);
            AccessRight rights = webAPICallRightsRights?.AccessRight ?? default(AccessRight);
            // The gate right also grants claims of its own, under the BadgePersonalOperator name.
            SetClaimFromOperatorRight(ref client, rights, Enum.GetName(typeof(UniLockObjectType), UniLockObjectType.BadgePersonalOperator), webAPICallRightsRights);

            foreach (var right in oprights)
            {
                string primaryObjectName = Enum.GetName(typeof(UniLockObjectType), right.RightObjectType);

                switch (right.RightObjectType)
                {
                    case UniLockObjectType.Sciforma:
                        // A Sciforma right at Read or above gives a Read claim for a Sciforma
                        // sub-right, while a SciformaTeam sub-right gives only Update, also filed
                        // under the Sciforma name.
                        if (right.SubRightObjectType == UniLockObjectType.Sciforma && right.AccessRight >= AccessRight.Read)
                        {
                            GiveClaims(ref client, primaryObjectName, RightsLevel.Read);
                        }

                        if (right.SubRightObjectType == UniLockObjectType.SciformaTeam && right.AccessRight >= AccessRight.Read)
                        {
                            GiveClaims(ref client, primaryObjectName, RightsLevel.Update);
                        }

                        break;

                    case UniLockObjectType.PartitionDevice:
                        // Claims go to both the PartitionDevice name and the sub-object name, e.g.
                        // a PartitionDevice/Person right fills "PartitionDevice" and "Person". A
                        // Sciforma sub-right only adds to PartitionDevice.
                        if (right.SubRightObjectType != UniLockObjectType.Sciforma)
                        {
                            client = SetClaimFromOperatorRight(ref client, rights, primaryObjectName, right);
                            client = SetClaimFromOperatorRight(ref client, rights, Enum.GetName(typeof(UniLockObjectType), right.SubRightObjectType), right);
                        }
                        else
                        {
                            client = SetClaimFromOperatorRight(ref client, rights, primaryObjectName, right);
                        }

                        break;

                    case UniLockObjectType.BadgePersonal:
                        // BadgePersonal always claims under both names, whatever the sub-type.
                        client = SetClaimFromOperatorRight(ref client, rights, primaryObjectName, right);
                        client = SetClaimFromOperatorRight(ref client, rights, Enum.GetName(typeof(UniLockObjectType), right.SubRightObjectType), right);
                        break;

                    default:
                        // Every other object type claims only under its own name.
                        client = SetClaimFromOperatorRight(ref client, rights, primaryObjectName, right);
                        break;
                }
            }

            return Task.CompletedTask;
        }


        /// <summary>
        /// Must return the same strings NewClaim uses as claim values, or the duplicate check in
        /// GiveClaims stops matching; None throws.
        /// </summary>
        private string GetRightsLevel(RightsLevel level)
        {

            switch (level)
            {
                case RightsLevel.Read:
                    return "Read";
                case RightsLevel.Update:
                    return "Update";
                case RightsLevel.Create:
                    return "Create";
                case RightsLevel.Delete:
                    return "Delete";
                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }


        /// <summary>
        /// Adds one claim per level and skips pairs already present, so several rights sharing an
        /// object name do not duplicate claims.
        /// </summary>
        private void GiveClaims(ref WebAPIIdentity client, string objectName, params RightsLevel[] levels)
        {
            foreach (var level in levels)
            {
                if (client.HasClaim(objectName, GetRightsLevel(level))) continue;
                client.AddClaim(NewClaim(objectName, level));
            }
        }

        private Claim NewClaim(string objectName, RightsLevel level)
        {
            // The claim type is the object name and the claim value is the level; a null name
            // becomes an empty type.
            switch (level)
            {
                case RightsLevel.Read:
                    return new Claim(objectName ?? "", "Read", "http://www.w3.org/2001/XMLSchema#string", "UniLock WebApi");
                case RightsLevel.Update:
                    return new Claim(objectName ?? "", "Update", "http://www.w3.org/2001/XMLSchema#string", "UniLock WebApi");
                case RightsLevel.Create:
                    return new Claim(objectName ?? "", "Create", "http://www.w3.org/2001/XMLSchema#string", "UniLock WebApi");
                case RightsLevel.Delete:
                    return new Claim(objectName ?? "", "Delete", "http://www.w3.org/2001/XMLSchema#string", "UniLock WebApi");
                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        private WebAPIIdentity SetClaimFromOperatorRight(ref WebAPIIdentity client, AccessRight webAPICallRights, string primaryObjectName, DomOperatorRight right)
        {
            // Levels build on each other. Gate and right both at Read or above give Read. A gate
            // of exactly Write with a right above Read adds Update. Only then does a Person
            // sub-type add Create and Delete. Example: gate Write and right Write on
            // BadgePersonal/Person give all four claims under "BadgePersonal", provided Write
            // ranks above Read.
            if (webAPICallRights >= AccessRight.Read && right.AccessRight >= AccessRight.Read)
            {
                GiveClaims(ref client, primaryObjectName, RightsLevel.Read);
                if (webAPICallRights == AccessRight.Write && right.AccessRight > AccessRight.Read)
                {
                    GiveClaims(ref client, primaryObjectName, RightsLevel.Update);
                    if (right.SubRightObjectType == UniLockObjectType.Person)
                    {
                        GiveClaims(ref client, primaryObjectName, RightsLevel.Create, RightsLevel.Delete);
                    }
                }
            }

            return client;
        }

        /// <summary>
        /// None has no case in GetRightsLevel or NewClaim, so passing it throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private enum RightsLevel
        {
            Read,
            Update,
            Create,
            Delete,
            None,
        }

        #region IDisposable

        /// <summary>
        /// Reached through the IUserStore disposal contract; afterwards every store method that
        /// uses OperatorManipulator throws NullReferenceException.
        /// </summary>
        void IDisposable.Dispose()
        {
            OperatorManipulator = null;
        }

        #endregion IDisposable
    }
}
