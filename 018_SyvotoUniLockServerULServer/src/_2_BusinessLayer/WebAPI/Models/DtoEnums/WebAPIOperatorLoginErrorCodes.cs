using System;
using System.Diagnostics.CodeAnalysis;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Translates internal operator login error codes into the codes exposed by the web interface,
    /// one to one by name.
    /// </summary>
    public class WebAPIOperatorLoginErrorCodesMapper
    {
        /// <summary>
        /// Each case maps by name rather than by number, so the two enums may differ in order or
        /// values without breaking the mapping. Any code without a case throws
        /// ArgumentOutOfRangeException instead of falling back to Unknown.
        /// </summary>
        public static WebAPIOperatorLoginErrorCodes MapToDto(OperatorLoginErrorCodes errorCode)
        {
            switch (errorCode)
            {
                // Unknown is a real internal code and is passed through as is. It is not used as a
                // fallback for codes that have no case.
                case OperatorLoginErrorCodes.Unknown:
                    return WebAPIOperatorLoginErrorCodes.Unknown;
                case OperatorLoginErrorCodes.ObjectNotFound:
                    return WebAPIOperatorLoginErrorCodes.ObjectNotFound;
                case OperatorLoginErrorCodes.InvalidCredentials:
                    return WebAPIOperatorLoginErrorCodes.InvalidCredentials;
                case OperatorLoginErrorCodes.InvalidLogonHours:
                    return WebAPIOperatorLoginErrorCodes.InvalidLogonHours;
                case OperatorLoginErrorCodes.InvalidWorkstation:
                    return WebAPIOperatorLoginErrorCodes.InvalidWorkstation;
                case OperatorLoginErrorCodes.PasswordExpired:
                    return WebAPIOperatorLoginErrorCodes.PasswordExpired;
                case OperatorLoginErrorCodes.AccountDisabled:
                    return WebAPIOperatorLoginErrorCodes.AccountDisabled;
                case OperatorLoginErrorCodes.AccountExpired:
                    return WebAPIOperatorLoginErrorCodes.AccountExpired;
                case OperatorLoginErrorCodes.PasswordMustChange:
                    return WebAPIOperatorLoginErrorCodes.PasswordMustChange;
                case OperatorLoginErrorCodes.AccountLocked:
                    return WebAPIOperatorLoginErrorCodes.AccountLocked;
                case OperatorLoginErrorCodes.ServerNoResponse:
                    return WebAPIOperatorLoginErrorCodes.ServerNoResponse;
                case OperatorLoginErrorCodes.ExceededMembershipLimitPerUser:
                    return WebAPIOperatorLoginErrorCodes.ExceededMembershipLimitPerUser;
                default:
                    throw new ArgumentOutOfRangeException(@"errorCode", errorCode, null);
            }
        }
}

    /// <summary>
    /// This enum holds anticipated error codes from the login attempt which the operator specified.
    /// The error code represents the origins of the login error
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public enum WebAPIOperatorLoginErrorCodes
    {
        /// <summary>
        /// Unknown failure. Not able to provide exact error result.
        /// </summary>
        Unknown,

        /// <summary>
        /// Object was not found. Invalid login information was provided.
        /// </summary>
        ObjectNotFound,

        /// <summary>
        /// The login information provided was not able to validate the 
        /// account validity. The login failure is due to an invalid / or incorrect login value.
        /// </summary>
        InvalidCredentials,

        /// <summary>
        /// The worker attempted to login outside his allocated logon hours.
        /// </summary>
        InvalidLogonHours,

        /// <summary>
        /// The worker attempted to login from a workstation in which its access
        /// is not granted according for the workstations accessible in the operator account.
        /// </summary>
        InvalidWorkstation,

        /// <summary>
        /// The password which the operator is using is expired and must be changed.
        /// </summary>
        PasswordExpired,

        /// <summary>
        /// The account is disabled by the administrator and cannot be logged in.
        /// </summary>
        AccountDisabled,

        /// <summary>
        /// The account is expired and can no longer be used. An account can be expired,
        /// when used for temporary work and the allocated date for usage has expired.
        /// After the account is expired, it can no longer be used and the administrator is required
        /// to recreate a fresh new account in case of that situation.
        /// </summary>
        AccountExpired,

        /// <summary>
        /// The password which the operator is using must be changed according to the password policy setting.
        /// </summary>
        PasswordMustChange,

        /// <summary>
        /// The operator attempted to login too many times while using invalid login details.
        /// Attempts to login when the account is locked is invalid and the account must be unlocked
        /// by an administrator before it can be used.
        /// </summary>
        AccountLocked,

        /// <summary>
        /// In case there was a timeout on an online checking of Active Directory server, this error
        /// will be reported.
        /// </summary>
        ServerNoResponse,

        /// <summary>
        /// The operator cannot login since he is already logged on and his account is configured to allow only one connection at a time.
        /// </summary>
        ExceededMembershipLimitPerUser
    }
}
