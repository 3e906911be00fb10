using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Translates the internal operator sign-in method into the value exposed by the web interface.
    /// Only the three known methods are accepted.
    /// </summary>
    public class WebAPIOperatorAuthenticationTypeMapper
    {
        /// <summary>
        /// Any value outside the three mapped cases throws ArgumentOutOfRangeException, so a new
        /// internal method must be added here before it can reach the interface.
        /// </summary>
        public static WebAPIOperatorAuthenticationType MapToDto(OperatorAuthenticationType domain)
        {
            switch (domain)
            {
                case OperatorAuthenticationType.Basic:
                    return WebAPIOperatorAuthenticationType.Basic;
                case OperatorAuthenticationType.Windows:
                    return WebAPIOperatorAuthenticationType.Windows;
                case OperatorAuthenticationType.WindowsCurrentUser:
                    return WebAPIOperatorAuthenticationType.WindowsCurrentUser;
                default:
                    throw new ArgumentOutOfRangeException(@"domain", domain, null);
            }
        }
}

    /// <summary>
    /// Represents the different methods which a user can use in order to authenticate access to the UniLock server.
    /// </summary>
    public enum WebAPIOperatorAuthenticationType
    {
        /// <summary>
        /// Basic authentication is when the login user name and password is validated in a SQL 
        /// server which stores and queries login credentials and then authorize access.
        /// </summary>
        Basic = OperatorAuthenticationType.Basic,

        /// <summary>
        /// Windows authentication is when the user is checked in a Windows domain server with the
        /// provided username and password. A network server then tells the UniLock Server if the user 
        /// exists or not and the UniLock Server can then either authorize access or not.
        /// When this method is used, the UniLock Server will use a pre-defined domain name, username 
        /// and password, in order to be able to query the domain server.
        /// </summary>
        Windows = OperatorAuthenticationType.Windows,

        /// <summary>
        /// Windows Current user authentication is when the user is checked in a domain server.
        /// The difference from the regular Windows authentication is that the user name and password
        /// are fetched from the current running user and executed against the domain server.
        /// </summary>
        WindowsCurrentUser = OperatorAuthenticationType.WindowsCurrentUser
    };
}
