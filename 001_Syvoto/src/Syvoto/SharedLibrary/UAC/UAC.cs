using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Syvoto.SharedLibrary.UAC
{
    /// <summary>
    /// Holder information om evt. ændring af rettigheder
    /// </summary>
    public struct TOKEN_ELEVATION
    {
        /// <summary>
        /// Værdi USE if high elevation
        /// </summary>
        public uint TokenIsElevated;
    }

    /// <summary>
    /// Enumeration of Windows Token Elevation Type values
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/bb530718%28v=vs.85%29.aspx
    /// </summary>
    public enum TOKEN_ELEVATION_TYPE
    {
        /// <summary>
        /// Value TokenElevationTypeDefault
        /// </summary>
        TokenElevationTypeDefault = 1,
        /// <summary>
        /// Value TokenElevationTypeFull
        /// </summary>
        TokenElevationTypeFull,
        /// <summary>
        /// Value TokenElevationTypeLimited
        /// </summary>
        TokenElevationTypeLimited
    }

    /// <summary>
    /// Enumeration of Token Information values
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/aa379626%28v=vs.85%29.aspx
    /// </summary>
    public enum TOKEN_INFORMATION_CLASS
    {
        /// <summary>
        /// Value TokenUser
        /// </summary>
        TokenUser = 1,
        /// <summary>
        /// Value TokenGroups
        /// </summary>
        TokenGroups,
        /// <summary>
        /// Value TokenPrivileges
        /// </summary>
        TokenPrivileges,

        /// <summary>
        /// Value TokenOwner
        /// </summary>
        TokenOwner,

        /// <summary>
        ///Value TokenPrimaryGroup
        /// </summary>
        TokenPrimaryGroup,

        /// <summary>
        /// Value TokenDefaultDacl
        /// </summary>
        TokenDefaultDacl,

        /// <summary>
        /// Value TokenSource
        /// </summary>
        TokenSource,

        /// <summary>
        /// Value TokenType
        /// </summary>
        TokenType,

        /// <summary>
        /// Value TokenImpersonationLevel
        /// </summary>
        TokenImpersonationLevel,

        /// <summary>
        /// Value TokenStatistics
        /// </summary>
        TokenStatistics,

        /// <summary>
        /// Value TokenRestrictedSids
        /// </summary>
        TokenRestrictedSids,

        /// <summary>
        /// Value TokenSessionId
        /// </summary>
        TokenSessionId,

        /// <summary>
        /// Value TokenGroupsAndPrivileges
        /// </summary>
        TokenGroupsAndPrivileges,

        /// <summary>
        /// Value TokenSessionReference
        /// </summary>
        TokenSessionReference,

        /// <summary>
        /// Value TokenSandBoxInert
        /// </summary>
        TokenSandBoxInert,

        /// <summary>
        /// Value TokenAuditPolicy
        /// </summary>
        TokenAuditPolicy,

        /// <summary>
        /// Value TokenOrigin
        /// </summary>
        TokenOrigin,

        /// <summary>
        /// Value TokenElevationType
        /// </summary>
        TokenElevationType,

        /// <summary>
        ///Value TokenLinkedToken 
        /// </summary>
        TokenLinkedToken,

        /// <summary>
        /// Value TokenElevation
        /// </summary>
        TokenElevation,

        /// <summary>
        /// Value TokenHasRestrictions
        /// </summary>
        TokenHasRestrictions,

        /// <summary>
        /// Value TokenAccessInformation
        /// </summary>
        TokenAccessInformation,

        /// <summary>
        /// Value TokenVirtualizationAllowed
        /// </summary>
        TokenVirtualizationAllowed,

        /// <summary>
        /// Value TokenVirtualizationEnabled
        /// </summary>
        TokenVirtualizationEnabled,

        /// <summary>
        /// Value TokenIntegrityLevel
        /// </summary>
        TokenIntegrityLevel,

        /// <summary>
        /// Value TokenUIAccess
        /// </summary>
        TokenUIAccess,

        /// <summary>
        /// Value TokenMandatoryPolicy
        /// </summary>
        TokenMandatoryPolicy,

        /// <summary>
        /// Value TokenLogonSid
        /// </summary>
        TokenLogonSid,

        /// <summary>
        /// Value MaxTokenInfoClass
        /// </summary>
        MaxTokenInfoClass
    }
}
