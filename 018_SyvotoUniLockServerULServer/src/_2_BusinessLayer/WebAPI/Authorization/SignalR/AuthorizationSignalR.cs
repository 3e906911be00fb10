/*
 * SignalR authorize attribute that asks WebAPIAuthorizationChecker whether the user holds one
 * right name at a rights level. The defaults are the name of WebApiOperatorRightBase and Read.
 * Both can be set where the attribute is applied.
 */
using System;
using System.Security.Principal;
using Microsoft.AspNet.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.SignalR
{
	[AttributeUsage( AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true )]
	public class AuthorizationSignalR : AuthorizeAttribute
	{
		public string BaseAPIRight { get; set; } = Enum.GetName( typeof( UniLockObjectType ),  UniLockObjectType.WebApiOperatorRightBase );
		public string BaseAPIRightsLevel { get; set; } = "Read";

		protected override bool UserAuthorized( IPrincipal user )
		{    
			return WebAPIAuthorizationChecker.IsAuthorized( user, BaseAPIRightsLevel, new[] { BaseAPIRight } );
		}
	}
}
