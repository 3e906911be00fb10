/*
 * Authenticates operators against the operator store in two ways: WCF username/password through
 * Validate, and HTTP digest through CheckUser. Validate encrypts the password with the UniLock key
 * and lets the store match it, while the digest path decrypts the stored password and recomputes
 * the digest. Both paths leave their result in UserValidated and ActiveUserInfo, which the
 * authorization manager reads afterwards, so the instance carries state from its last call.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    using System;
    using System.Collections.Generic;
    using System.IdentityModel.Selectors;
    using SharedLibrary.Crypto;
    using SharedLibrary.Diagnostics;
    using UniLock.Common.Types.DataContracts.DAO;
    using UniLock.Common.Types.DataContracts.Enums;
    using _2_BusinessLayer.WebServer.RequestHandler;

    public class ULUserValidator : UserNamePasswordValidator, IULUserValidator
    {
        private readonly IOperatorHandler m_OperatorHandler;

        public ULUserValidator(WebServerPolicy policy, IOperatorHandler operatorHandler) : base()
        {
            m_OperatorHandler = operatorHandler;
            Policy = policy;
        }

        public bool UserValidated { get; private set; }
        public WebServerPolicy Policy { get; set; }


        public override void Validate(string userName, string password)
        {
            // The flag is reset first, so an early return or a failed lookup never leaves an
            // earlier success in place.
            UserValidated = false;
            DebugInfo.AddMethodInfo($"Validating '{userName}'... ", true);
            // Under AnonymousAllowed nobody is looked up and UserValidated stays false; this
            // method never throws, so rejection shows only through the flag.
            if (Policy == WebServerPolicy.AnonymousAllowed)
                return;

            if (userName != null && password != null)
            {
                UserInfo activeUserInfo;
                // The username is lowercased and the password is sent in encrypted form for the
                // store to compare; the out value is dropped because ActiveUserInfo is set inside.
                UserValidated = CheckOperator(userName.ToLower(), SharedLibrary.Crypto.ULEncryption.EncryptWithUniLockKey(password), out activeUserInfo);
            }
            DebugInfo.AddMethodInfo($"User Validation: {Policy} for user {userName} is {UserValidated}", true);
        }

        public bool CheckUser(ClientDigestHeader clientDigestHeader, out UserInfo activeUserInfo)
        {
            UserValidated = CheckOperator(clientDigestHeader, out activeUserInfo);
            return UserValidated;
        }

        public UserInfo ActiveUserInfo { get; private set; }

        private bool CheckOperator(ClientDigestHeader clientDigestHeader, out UserInfo activeUserInfoOutput)
        {
            UserInfo activeUserInfo = null;
            // ActiveUserInfo is cleared before any early return, so a failed check never exposes
            // the previous operator.
            ActiveUserInfo = null;
            activeUserInfoOutput = activeUserInfo;
            var operatorFound = false;

            if (m_OperatorHandler == null)
                return false;

            if (clientDigestHeader.Username == null)
                return false;

            DomOperator op;
            List<DomOperatorRight> rights;
            DomOperatorGroup grp;

            // The digest username is passed as received; unlike in Validate, it is not lowercased.
            if (m_OperatorHandler.LoadOperatorFromDb(clientDigestHeader.Username, out op, out grp, out rights) && op != null)
            {
                var digest = new Digest(clientDigestHeader.Realm);
                var password = string.Empty;

                // Stored passwords are kept encrypted, so this decrypts one to recompute the
                // digest; with an empty stored password, authentication can never succeed.
                if (!string.IsNullOrWhiteSpace(op.Password))
                {
                    // login using unlock server key

                    password = SharedLibrary.Crypto.ULEncryption.DecryptWithUniLockKey(op.Password);
                }

                if (!string.IsNullOrEmpty(password))
                {
                    operatorFound = digest.Check(clientDigestHeader, password);
                }

                if (operatorFound)
                {
                    // UserInfo receives the plaintext password recovered above.
                    activeUserInfoOutput = ActiveUserInfo = new UserInfo(op, password, null, grp);
                    LogOperatorAuthenticated(op);
                }
            }
            return operatorFound;
        }

        private bool CheckOperator(string userName, string password, out UserInfo activeUserInfoOutput)
        {
            // UserValidated is not set here; Validate assigns it from this method's return value.
            activeUserInfoOutput = ActiveUserInfo = null;
            var operatorFound = false;

            if (m_OperatorHandler == null)
                return false;

            DomOperator op;
            List<DomOperatorRight> rights;
            DomOperatorGroup grp;

            // The store compares the encrypted password, so no decryption is needed on this path.
            if (m_OperatorHandler.LoadOperatorFromDb(userName, password, out op, out grp, out rights) && op != null)
            {
                operatorFound = true;
                ActiveUserInfo = new UserInfo(op, password, null, grp);
                LogOperatorAuthenticated(op);
            }
            return operatorFound;
        }

        private void LogOperatorAuthenticated(DomOperator op)
        {
            DebugInfo.AddMethodInfo($"Operator Authenticated: {op.ObjectName}", true);
        }
    }
}
