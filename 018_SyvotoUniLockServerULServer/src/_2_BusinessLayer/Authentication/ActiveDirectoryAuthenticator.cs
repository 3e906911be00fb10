/*
 * Checks operator logins against Active Directory over LDAP and turns directory failures into
 * operator login error codes. ExtractDomainName splits login names into domain and user.
 * ValidateCredentials and ValidateAPICredentials then pick, by authentication type, either a
 * password bind through Authenticate or an account search through ValidateExist. When no domain is
 * given, Authenticate asks GetDefaultNetBIOSDomainName for the host's domain. Authenticate lets
 * LdapException through unchanged; ParseErrorDetails maps such an exception's server message, and
 * SetErrorData attaches context to it.
 */
using System;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.Protocols;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Authentication;
using System.Text.RegularExpressions;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Authentication
{
    public static class ActiveDirectoryAuthenticator
    {
        /// <summary>
        /// Captures the hexadecimal code that follows "data " and is followed by a comma;
        /// ParseErrorDetails reads it as hex, so "data 52e," yields 1326.
        /// </summary>
        private static Regex m_microsoftADRegex = new Regex("data ([0-9a-fA-F]+)[,]");
        /// <summary>
        /// Captures a whole NT_STATUS_ token made of letters and underscores, which the string
        /// overload of getErrorCode then matches exactly.
        /// </summary>
        private static Regex m_nasServerAdRegex = new Regex("(NT_STATUS_[A-Za-z_]+)");

        /// <summary>
        /// Looks up the account by sAMAccountName under the directory's first naming context,
        /// binding with the connection's default credentials rather than the user's. The domain
        /// part of the login name selects the server. A null response, a non-success result or zero
        /// entries all end in ThrowNotFound; success returns nothing.
        /// </summary>
        public static void ValidateExist(string userName)
        {
            string domainName;
            string username;
            ExtractDomainName(userName, out domainName, out username);
            using (var ldap = new LdapConnection(domainName))
            {
                ldap.Bind();
                var baseDN = GetBaseDn(ldap);
                var compareFilter = CompareFilter.Equals("sAMAccountName", username);
                var request = new SearchRequest(baseDN, compareFilter.ToString(), System.DirectoryServices.Protocols.SearchScope.Subtree);
                var response = (SearchResponse)ldap.SendRequest(request);
                if (response == null || response.ResultCode != 0 || response.Entries.Count <= 0)
                {
                    ThrowNotFound(domainName, username);
                }
            }
        }
        /// <summary>
        /// Same search as the single-argument overload, but the domain and user arrive already
        /// split and the server is given through an LdapDirectoryIdentifier.
        /// </summary>
        public static void ValidateExist(string domainName, string username)
        {
            using (var ldap = new LdapConnection(CreateLdapDirectoryIdentifier(domainName)))
            {
                ldap.Bind();
                var baseDN = GetBaseDn(ldap);
                var compareFilter = CompareFilter.Equals("sAMAccountName", username);
                var request = new SearchRequest(baseDN, compareFilter.ToString(), System.DirectoryServices.Protocols.SearchScope.Subtree);
                var response = (SearchResponse)ldap.SendRequest(request);
                if (response == null || response.ResultCode != 0 || response.Entries.Count <= 0)
                {
                    ThrowNotFound(domainName, username);
                }
            }
        }

        /// <summary>
        /// Verifies a password by binding with the user's own credentials; returning without an
        /// exception is the only success signal. For example "CORP\alice" binds as alice against
        /// CORP, while a bare "alice" uses the host's default NetBIOS domain.
        /// </summary>
        public static void Authenticate(string loginName, string password)
        {
            string domainName;
            string username;
            ExtractDomainName(loginName, out domainName, out username);
            try
            {
                if (string.IsNullOrWhiteSpace(domainName))
                {
                    domainName = GetDefaultNetBIOSDomainName();
                }
                // A null or empty password is refused before any bind; the catch below rethrows it
                // with the domain in the message and does not trace it.
                if (string.IsNullOrEmpty(password))
                {
                    throw new InvalidCredentialException();
                }
                using (var ldapConnection = new LdapConnection(CreateLdapDirectoryIdentifier(domainName)))
                {
                    ldapConnection.Bind(new NetworkCredential(username, password));
                }
            }
            catch (Exception exc)
            {
                // LdapException is rethrown untouched so its ServerErrorMessage and ErrorCode stay
                // available to ParseErrorDetails.
                if (exc is LdapException)
                    throw;

                if (!(exc is InvalidCredentialException))
                    SyvotoTrace.Tracer.TraceError(string.Format("ActiveDirectoryAuthenticator::Authenticate Exception {0}", exc));

                // Every other failure becomes an InvalidCredentialException naming the domain,
                // which may be empty if no default domain was found; the original exception
                // appears only in the trace.
                throw new InvalidCredentialException("domain: " + domainName + " could not validate the specified credentials");
            }
        }

        /// <summary>
        /// Splits the incoming user name and returns seperate domain and username.
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="domainName"></param>
        /// <param name="username"></param>
        public static void ExtractDomainName(string loginName, out string domainName, out string username, string seperator = @"\")
        {
            // Empty pieces are dropped, so "A\B\C" gives domain A and user C. "\alice" leaves one
            // piece, so username becomes the unchanged "\alice".
            string[] names = loginName.Split(new string[] { seperator }, StringSplitOptions.RemoveEmptyEntries);
            // domainName stays null, not empty, whenever fewer than two pieces remain;
            // Authenticate treats that like a missing domain.
            domainName = null;
            if (names.Length > 1)
            {
                domainName = names.FirstOrDefault();
                username = names.LastOrDefault();
                return;
            }
            username = loginName;
        }

        /// <summary>
        /// Runs the check chosen by authType and then rewrites both ref arguments. loginName loses
        /// any domain prefix, so "CORP\alice" becomes "alice", and password becomes the word
        /// "password" encrypted with the UniLock key. NoAuthentication leaves both untouched.
        /// </summary>
        public static void ValidateCredentials(ref string loginName, ref string password, OperatorAuthenticationType authType)
        {
            if (authType != OperatorAuthenticationType.NoAuthentication)
            {
                if (authType == OperatorAuthenticationType.AuthenticateUsingDomain)
                {
                    // The incoming password is decrypted with the UniLock key before the bind;
                    // null or whitespace skips decryption and goes to Authenticate as it is.
                    string actualPassword = !string.IsNullOrWhiteSpace(password) ? ULEncryption.DecryptWithUniLockKey(password, true) : password;
                    Authenticate(loginName, actualPassword);
                }
                else if (authType == OperatorAuthenticationType.SyncUsingDomain)
                {
                    ValidateExist(loginName);
                }
                var actualNames = loginName.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                if (actualNames.Length > 1)
                {
                    loginName = actualNames.LastOrDefault();
                } 
                password = ULEncryption.EncryptWithUniLockKey("password", true);
            }
        }
        
        /// <summary>
        /// The domain comes from the client's FullName and is joined with its UserName, so FullName
        /// "CORP\x" and UserName "alice" bind as "CORP\alice". The password is used without
        /// decryption and is then set to the plain string "password".
        /// </summary>
        public static void ValidateAPICredentials(WebAPIIdentity client, ref string password, OperatorAuthenticationType authType)
        {
            if (authType != OperatorAuthenticationType.NoAuthentication)
            {
                if (authType == OperatorAuthenticationType.AuthenticateUsingDomain)
                {
                    string domain;
                    string username;
                    ExtractDomainName(client.FullName, out domain, out username);
                    Authenticate(string.IsNullOrWhiteSpace(domain) ? client.UserName : $"{domain}\\{client.UserName}", password);
                }

                password = "password";
            }
        }

        /// <summary>
        /// The Microsoft pattern is tried before the NT_STATUS one; a message containing "data
        /// 775," parses to 1909 and gives account_locked. No message, no match or an unknown code
        /// gives None, and an LDAP ErrorCode of 81 overrides all of these with LdapServerDown.
        /// </summary>
        public static OperatorLoginErrorCodes ParseErrorDetails(LdapException lexc)
        {
            OperatorLoginErrorCodes actErrorCode = OperatorLoginErrorCodes.None;
            string rawMessage = lexc.ServerErrorMessage;
            if (!string.IsNullOrWhiteSpace(rawMessage))
            {
                if (m_microsoftADRegex.IsMatch(rawMessage))
                {
                    int num;
                    if (int.TryParse(m_microsoftADRegex.Match(rawMessage).Groups[1].Value, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out num))
                    {
                        actErrorCode = getErrorCode(num);
                    }
                }
                else if (m_nasServerAdRegex.IsMatch(rawMessage))
                {
                    actErrorCode = getErrorCode(m_nasServerAdRegex.Match(rawMessage).Groups[1].Value);
                }
            }

            return lexc.ErrorCode == 81 ? OperatorLoginErrorCodes.LdapServerDown : actErrorCode;
        }

        /// <summary>
        /// Data.Add throws when a key is already present, so this can run only once per exception.
        /// </summary>
        public static void SetErrorData(LdapException lexc, string domainName, string userName, string rawMessage, OperatorLoginErrorCodes errorCode)
        {
            lexc.Data.Add("Domain", domainName);
            lexc.Data.Add("Username", userName);
            lexc.Data.Add("Message", rawMessage);
            lexc.Data.Add("ErrorCode", (int)errorCode);
        }

        /// <summary>
        /// The port is optional and no call in this class passes one, so the library's default LDAP
        /// port applies.
        /// </summary>
        private static LdapDirectoryIdentifier CreateLdapDirectoryIdentifier(string domainName, int? port = null)
        {
            if (port.HasValue)
            {
                return new LdapDirectoryIdentifier(domainName, port.Value);
            }

            return new LdapDirectoryIdentifier(domainName);
        }

        private static void ThrowNotFound(string domainName, string username)
        {
            throw new ActiveDirectoryObjectNotFoundException($"User {username} was not found in '{domainName}'")
            {
                Data =
                {
                    { "Domain", domainName },
                    { "Username", username }
                }
            };
        }

        /// <summary>
        /// Queries the RootDSE (empty base DN, base scope) and returns the first namingContexts
        /// value. A missing response or a non-success result gives an empty string instead of
        /// throwing.
        /// </summary>
        private static string GetBaseDn(LdapConnection connection)
        {
            var request = new SearchRequest("", "(objectClass=*)", System.DirectoryServices.Protocols.SearchScope.Base, "namingContexts", "distinguishedName");
            var response = (SearchResponse)connection.SendRequest(request);
            if (response != null && response.ResultCode == 0)
            {
                return response.Entries[0].Attributes["namingContexts"][0].ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Takes the host's DNS domain, reads configurationNamingContext from its RootDSE, then
        /// searches one level under CN=Partitions for the crossRef whose dnsRoot matches and that
        /// has a netBIOSName. If nothing matches or any step throws, it returns an empty string and
        /// the exception is only traced.
        /// </summary>
        public static string GetDefaultNetBIOSDomainName()
        {
            string netbiosDomainName = string.Empty;
            try
            {
                var currentDomain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                var rootDSE = new System.DirectoryServices.DirectoryEntry($"LDAP://{currentDomain}/RootDSE");
                var configurationNamingContext = rootDSE.Properties["configurationNamingContext"][0].ToString();

                var domainPartitionLocation = new System.DirectoryServices.DirectoryEntry("LDAP://cn=Partitions," + configurationNamingContext);

                DirectorySearcherWrapper domainInformationSearcher = new DirectorySearcherWrapper(domainPartitionLocation, $"(&(objectcategory=Crossref)(dnsRoot={currentDomain})(netBIOSName=*))", new[] { "netbiosname" }, System.DirectoryServices.SearchScope.OneLevel);

                var results = domainInformationSearcher.FindOne();
                if (results != null)
                {
                    netbiosDomainName = results.Properties["netbiosname"][0].ToString();
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(string.Format("ImportDriverSetupActiveDirectory::GetNetbiosDomainName Exception {0}", e));
            }

            return netbiosDomainName;
        }

        /// <summary>
        /// get error based on known errors in nassrv
        /// </summary>
        private static OperatorLoginErrorCodes getErrorCode(string error)
        {
            // Matching is exact and case-sensitive; any other token gives None.
            switch (error)
            {
                case "NT_STATUS_OBJECT_NAME_NOT_FOUND":
                    return OperatorLoginErrorCodes.incorrect_username;
                case "NT_STATUS_LOGON_FAILURE":
                    return OperatorLoginErrorCodes.incorrect_password;
                case "NT_STATUS_INVALID_LOGON_HOURS":
                    return OperatorLoginErrorCodes.invalid_logon_hours;
                case "NT_STATUS_INVALID_WORKSTATION":
                    return OperatorLoginErrorCodes.invalid_workstation;
                case "NT_STATUS_PASSWORD_EXPIRED":
                    return OperatorLoginErrorCodes.password_expired;
                case "NT_STATUS_PASSWORD_MUST_CHANGE":
                    return OperatorLoginErrorCodes.must_change_password;
                case "NT_STATUS_ACCOUNT_DISABLED":
                    return OperatorLoginErrorCodes.account_disabled;
                case "NT_STATUS_TOO_MANY_CONTEXT_IDS":
                    return OperatorLoginErrorCodes.cert_conficate;
                case "NT_STATUS_ACCOUNT_EXPIRED":
                    return OperatorLoginErrorCodes.account_expired;
                case "NT_STATUS_ACCOUNT_LOCKED_OUT":
                    return OperatorLoginErrorCodes.account_locked;
                default:
                    return OperatorLoginErrorCodes.None;
            }
        }

        /// <summary>
        /// get error based on ntstatus codes returned from AD
        /// </summary>
        private static OperatorLoginErrorCodes getErrorCode(int errorcode)
        {
            // Receives the decimal value of the parsed hex code, so 0x52E arrives as 1326 and
            // gives incorrect_password; unlisted values give None.
            switch (errorcode)
            {
                default:
                    return OperatorLoginErrorCodes.None;
                case 1317: //ntstatus object name not found is the same as incorrect username
                    return OperatorLoginErrorCodes.incorrect_username;
                case 1326:
                    return OperatorLoginErrorCodes.incorrect_password;
                case 1328:
                    return OperatorLoginErrorCodes.invalid_logon_hours;
                case 1329:
                    return OperatorLoginErrorCodes.invalid_workstation;
                case 1330:
                    return OperatorLoginErrorCodes.password_expired;
                case 1384:
                    return OperatorLoginErrorCodes.cert_conficate;
                case 1331:
                    return OperatorLoginErrorCodes.account_disabled;
                case 1793:
                    return OperatorLoginErrorCodes.account_expired;
                case 1907:
                    return OperatorLoginErrorCodes.must_change_password;
                case 1909:
                    return OperatorLoginErrorCodes.account_locked;
            }
        }
    }
}
