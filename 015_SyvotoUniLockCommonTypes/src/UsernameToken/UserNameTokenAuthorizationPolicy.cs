using System;
using System.Collections.Generic;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// Custom user name token authorization policy
    /// </summary>
    /// <remarks>
    /// It's simple policy which basically only adds claim set to the evaluation context.
    /// </remarks>
    public class UserNameTokenAuthorizationPolicy : IAuthorizationPolicy
    {
        /// <summary>
        /// The GUID is created once per instance, so two policies over identical claims still have
        /// distinct Ids.
        /// </summary>
        string m_id;
        ClaimSet m_issuer;
        IEnumerable<ClaimSet> m_issuedClaimSets;

        public UserNameTokenAuthorizationPolicy(ClaimSet issuedClaims)
        {
            if (issuedClaims == null)
                throw new ArgumentNullException("issuedClaims");

            // The issuer comes from the claim set itself, so Issuer always matches the set added
            // in Evaluate.
            m_issuer = issuedClaims.Issuer;
            m_issuedClaimSets = new ClaimSet[] { issuedClaims };
            m_id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Property which should be equal to the evaluated claim set in evaluation context
        /// </summary>
        public ClaimSet Issuer
        {
            get { return m_issuer; }
        }

        /// <summary>
        /// Property for user name token authorization policy unique ID
        /// </summary>
        public string Id
        {
            get { return m_id; }
        }

        /// <summary>
        /// Method which adds claim set to evaluation context
        /// </summary>
        /// <param name="context">Policy evaluation context</param>
        /// <param name="state">Additional policy state</param>
        /// <returns>True if evaluation can continue</returns>
        public bool Evaluate(EvaluationContext context, ref object state)
        {
            // Exactly one claim set is added: the one given to the constructor.
            foreach (ClaimSet cs in m_issuedClaimSets)
                context.AddClaimSet(this, cs);

            // Returning true tells the framework this policy is finished and need not be evaluated
            // again when other policies add claims.
            return true;
        }
    }
}
