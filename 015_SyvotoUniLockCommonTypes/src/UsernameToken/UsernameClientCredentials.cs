/*
 * Client-side WCF credentials that hold one UsernameInfo and pass themselves to
 * UsernameClientCredentialsSecurityTokenManager when a token manager is requested. Cloning goes
 * through CloneCore and the private copy constructor.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.IdentityModel.Selectors;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    public class UsernameClientCredentials : ClientCredentials
    {
        private UsernameInfo _usernameInfo;

        /// <summary>
        /// A null UsernameInfo is rejected with ArgumentNullException.
        /// </summary>
        public UsernameClientCredentials(UsernameInfo usernameInfo): base()
        {
            if (usernameInfo == null)
            {
                throw new ArgumentNullException("usernameInfo");
            }
            _usernameInfo = usernameInfo;
        }

        /// <summary>
        /// Copies the reference, not the object, so a change to Offset made through one clone's
        /// UsernameInfo is seen by all clones.
        /// </summary>
        private UsernameClientCredentials(UsernameClientCredentials other): base(other)
        {
            _usernameInfo = other._usernameInfo;
        }

        public UsernameInfo UsernameInfo { get { return _usernameInfo;  } }


        protected override ClientCredentials CloneCore()
        {
            return new UsernameClientCredentials(this);
        }

        public override SecurityTokenManager CreateSecurityTokenManager()
        {
            return new UsernameClientCredentialsSecurityTokenManager(this);
        }
    }


    

}
