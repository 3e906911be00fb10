using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI
{
    /// <summary>
    /// A static class, which checks whether a <see cref="IPrincipal"/> is authorized to access a web api resource
    /// </summary>
    internal static class WebAPIAuthorizationChecker
    {
        /// <summary>
        /// The claim type is the enum name of UniLockObjectType.WebAPI. Every authorized principal
        /// must hold it with the value "Read".
        /// </summary>
        private static string BaseAPIRight { get; } =
            Enum.GetName(typeof(UniLockObjectType), UniLockObjectType.WebAPI);

        private static string BaseAPIRightsLevel { get; } = "Read";
        


        /// <summary>
        /// Check authorization with a rights level requirement
        /// </summary>
        /// <param name="principal">The <see cref="IPrincipal"/> to check</param>
        /// <param name="requiredRightsLevel">The required rights level as a string</param>
        /// <param name="dataTypes">The data types to check for the given right as type strings</param>
        /// <returns>True if the principal is authorized, else false</returns>
        public static bool IsAuthorized(IPrincipal principal, string requiredRightsLevel, params string[] dataTypes)
        {
            return IsAuthorized(principal, requiredRightsLevel, dataTypes.ToList());
        }


        /// <summary>
        /// Check authorization with a rights level requirement
        /// </summary>
        /// <param name="principal">The <see cref="IPrincipal"/> to check</param>
        /// <param name="requiredRightsLevel">The required rights level as a string</param>
        /// <param name="dataTypes">The data types to check for the given right as type strings</param>
        /// <returns>True if the principal is authorized, else false</returns>
        public static bool IsAuthorized(IPrincipal principal, string requiredRightsLevel, List<string> dataTypes)
        {
            // Only an identity that is a WebAPIIdentity and explicitly unauthenticated is rejected
            // here. A null or other identity type falls through to the claims check below.
            if ((principal?.Identity as WebAPIIdentity)?.IsAuthenticated == false)
                return false;

            if (principal is ClaimsPrincipal claimsPrincipal && AllowedAPIRequests(claimsPrincipal))
            {
                // When a rights level is given, the principal needs a claim of one of the types
                // with exactly that value. Without a level, any claim of a listed type is enough.
                // An empty dataTypes list always denies.
                return dataTypes.Any() && !String.IsNullOrWhiteSpace(requiredRightsLevel) ? 
                    dataTypes.Any(x => claimsPrincipal.HasClaim(x, requiredRightsLevel)) : 
                    dataTypes.Any(x => claimsPrincipal.HasClaim(claim => claim.Type == x));
            }
            return false;
        }


        /// <summary>
        /// Check if the <see cref="IPrincipal"/> is authorized - only relying on the group type
        /// </summary>
        /// <param name="principal">The <see cref="IPrincipal"/> to check</param>
        /// <param name="validGroupTypes">The valid <see cref="OperatorGroupType"/>'s that can access a resource</param>
        /// <returns></returns>
        public static bool IsAuthorized(IPrincipal principal, params OperatorGroupType[] validGroupTypes)
        {
            var identity = principal?.Identity as WebAPIIdentity;
            // Stricter than the rights overload: the identity must be a WebAPIIdentity and
            // authenticated, otherwise access is refused.
            if (identity?.IsAuthenticated != true)
                return false;

            if (principal is ClaimsPrincipal claimsPrincipal && AllowedAPIRequests(claimsPrincipal))
                return validGroupTypes.Contains(identity.OperatorGroup.GroupType);
            return false;
        }


        private static bool AllowedAPIRequests(ClaimsPrincipal principal)
        {
            return principal.HasClaim(BaseAPIRight, BaseAPIRightsLevel);
        }
    }
}
