/*
 * Service-side WCF credentials that hold one UsernamePasswordProvider and pass themselves to
 * UsernameServiceCredentialsSecurityTokenManager when a token manager is requested. The
 * constructor rejects a null provider with ArgumentNullException.
 */
using System;
using System.ServiceModel.Description;
using System.IdentityModel.Selectors;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    public class UsernameServiceCredentials : ServiceCredentials
    {
        private UsernamePasswordProvider _validator;

        public UsernamePasswordProvider Validator {  get { return _validator; } }

        public UsernameServiceCredentials(UsernamePasswordProvider validator): base()
        {
            if (validator == null)
            {
                throw new ArgumentNullException("validator");           
            }
            _validator = validator;
        }

        protected override ServiceCredentials CloneCore()
        {
            return new UsernameServiceCredentials(this);
        }

        /// <summary>
        /// Used by CloneCore. It copies the reference, so every clone uses the same provider object
        /// as the original.
        /// </summary>
        private UsernameServiceCredentials(UsernameServiceCredentials other) : base(other)
        {
            _validator = other._validator;
        }

        public override SecurityTokenManager CreateSecurityTokenManager()
        {
            return new UsernameServiceCredentialsSecurityTokenManager(this);
            
        }
    }

}
