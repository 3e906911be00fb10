/*
 * SignalR authorize attribute that decides access from the operator group types given to its
 * constructor, through WebAPIAuthorizationChecker.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using Microsoft.AspNet.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.SignalR
{
    /// <summary>
    /// Class that authorize user based on AllowedGroupTypes
    /// </summary>
    [AttributeUsage( AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true )]
    internal class OperatorGroupTypeAuthorizationSignalR : AuthorizeAttribute
    {
        /// <summary>
        /// Stored as passed; the attribute applied with no arguments stores an empty array.
        /// </summary>
        private readonly OperatorGroupType[] m_AllowedGroupTypes;

        /// <summary>
        /// Constructor OperatorGroupTypeAuthorizationSignalR with OperatorGroupType
        /// </summary>
        /// <param name="allowedGroupTypes">Allowed group types for authorization</param>
        [SuppressMessage( "ReSharper", "ParameterHidesMember" )]
        public OperatorGroupTypeAuthorizationSignalR( params OperatorGroupType[] allowedGroupTypes )
        {
            m_AllowedGroupTypes = allowedGroupTypes;
        }

        /// <summary>
        /// Overrides the base UserAuthorized, so the result comes from WebAPIAuthorizationChecker
        /// alone rather than the base Users and Roles checks.
        /// </summary>
        protected override bool UserAuthorized( IPrincipal user )
        {
            return WebAPIAuthorizationChecker.IsAuthorized( user, m_AllowedGroupTypes );
        }
    }
}
