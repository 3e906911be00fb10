using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Translates operator account kinds both ways between the internal type and the web interface
    /// type.
    /// </summary>
    public class WebAPIOperatorTypeMapper
    {
        /// <summary>
        /// The two directions treat null differently. Here a missing type becomes UniLock, so the
        /// interface always shows a kind for the operator.
        /// </summary>
        public static WebAPIOperatorType? MapToDto(OperatorType? type)
        {
            // A null input gives UniLock rather than null.
            if (!type.HasValue) return WebAPIOperatorType.UniLock;

            switch (type.Value)
            {
                case OperatorType.Administrator:
                    return WebAPIOperatorType.Administrator;
                case OperatorType.UniLock:
                    return WebAPIOperatorType.UniLock;
                case OperatorType.ActiveDirectory:
                    return WebAPIOperatorType.ActiveDirectory;
                case OperatorType.BuiltIn:
                    return WebAPIOperatorType.BuiltIn;
                default:
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }
        /// <summary>
        /// In this direction null stays null, so mapping null out and back in returns UniLock
        /// rather than null.
        /// </summary>
        public static OperatorType? MapToDomain(WebAPIOperatorType? type)
        {
            if (!type.HasValue) return null;

            switch (type.Value)
            {
                case WebAPIOperatorType.BuiltIn:
                    return OperatorType.BuiltIn;
                case WebAPIOperatorType.UniLock:
                    return OperatorType.UniLock;
                case WebAPIOperatorType.ActiveDirectory:
                    return OperatorType.ActiveDirectory;
                case WebAPIOperatorType.Administrator:
                    return OperatorType.Administrator;
                default:
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }
}

    /// <summary>
    /// Defines the type of the user account.
    /// </summary>
    public enum WebAPIOperatorType
    {
        /// <summary>
        /// This user account is a special type of account. It exists only for the specific purpose of 2 tier 
        /// UniLock clients.
        /// </summary>
        BuiltIn,
        
        /// <summary>
        /// This is a UniLock user account. It is internally authenticated in the UniLock database by the method selected
        /// in the UniLock server.
        /// </summary>
        UniLock,

        /// <summary>
        /// This is a type of account that is imported from an external generic Lightweight Directory Access Protocol based application.
        /// For example, this account may be imported from an Active Directory server.
        /// </summary>
        ActiveDirectory,
        
        /// <summary>
        /// Same as UniLock account type, Administrator accounts are logged on using the UniLock authentication method on
        /// the UniLock server.
        /// </summary>
        Administrator
    }
}
