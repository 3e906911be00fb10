using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// Custom user name token provider
    /// </summary>
    /// <remarks>
    /// This is a strongly typed token provider of user name tokens. We're storing the username information for future use.
    /// </remarks>
    internal class UsernameTokenProvider : SecurityTokenProvider
    {
        UsernameInfo m_usernameInfo;

        /// <summary>
        /// Construct username token provider with given username info
        /// </summary>
        public UsernameTokenProvider(UsernameInfo usernameInfo)
        {
            // Rejecting null here lets GetTokenCore build a token without further checks.
            if (usernameInfo == null)
                throw new ArgumentNullException("usernameInfo");

            m_usernameInfo = usernameInfo;
        }

        /// <summary>
        /// Method which creates user name token
        /// </summary>
        /// <param name="timeout">Timeout is ignored and is here just for compatibility with ancestor</param>
        /// <returns>Token with username constructed from user name string</returns>
        protected override SecurityToken GetTokenCore(TimeSpan timeout)
        {
            // Each call builds a new token from the stored info. The timeout is never used, so
            // this call never waits or times out.
            return new UsernameToken(m_usernameInfo);
        }
    }
}
