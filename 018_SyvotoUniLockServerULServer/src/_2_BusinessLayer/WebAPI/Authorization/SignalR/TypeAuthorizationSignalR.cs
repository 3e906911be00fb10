/*
 * SignalR authorize attribute that maps each WebAPIOperatorRight given to the constructor to its
 * domain value's name. It then asks WebAPIAuthorizationChecker whether the user holds RightsLevel,
 * Read by default, for those names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using Microsoft.AspNet.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.SignalR
{
	[AttributeUsage( AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true )]
	internal class TypeAuthorizationSignalR : AuthorizeAttribute
	{
		public List<string> DataTypes { get; set; } = new List<string>();
		public string RightsLevel { get; set; } = "Read";

		public TypeAuthorizationSignalR(params WebAPIOperatorRight[] types)
		{
            // Names come from ToString of the mapped domain value, in argument order; DataTypes
            // can still be changed after construction.
            DataTypes.AddRange(types.Select(type => WebAPIOperatorRightMapper.MapToDomain(type).ToString()));
        }

		protected override bool UserAuthorized( IPrincipal user )
		{    
			return WebAPIAuthorizationChecker.IsAuthorized( user, RightsLevel, DataTypes );
		}
	}
}
