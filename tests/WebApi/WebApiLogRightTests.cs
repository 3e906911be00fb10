/*
 * Checks that operator rights, as the access editor's rights tree stores them, become Web API
 * claims that the log endpoints accept. The test builds an identity from two tree rows and adds
 * claims to it through WebAPIUserStore. It then runs every authorization filter on LogController's
 * Get actions and the SignalR authorize check on LogHub.SubscribeLogs against that identity.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Web.Http;
using System.Web.Http.Controllers;
using Syvoto.UniLock.AdgangsEditor.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Log;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Xunit;

namespace UniLock.Tests.WebApi
{
    public class WebApiLogRightTests
    {
        /// <summary>
        /// A regular group given the "Logsøgning" and "WebAPI" rows of the editor's rights tree (stored one right per row
        /// as (parent node type, node type)) signs in to the Web API with claims that pass the log reads' checks: both
        /// GET /logging/log actions and the log hub's subscription.
        /// </summary>
        [Fact]
        public void ARegularGroupWithTheLogSearchRightMayReadLogsThroughTheWebApi()
        {
            var group = new DomOperatorGroup { GroupType = OperatorGroupType.Regular };
            // Single() requires the default tree to have exactly one top-level item; the rows are
            // picked from that item's children by their displayed names.
            foreach (var row in OperatorRightsTree.CreateDefaultTree().Items.Single().Items.Where(n => n.Name == "Logsøgning" || n.Name == "WebAPI"))
                group.OperatorRights.Add(new DomOperatorRight { RightObjectType = row.Parent.ObjectType, SubRightObjectType = row.ObjectType, AccessRight = AccessRight.All });
            var identity = new WebAPIIdentity(new DomOperator { ObjectName = "Jens", LoginName = "jens" }, group);
            // Wait makes sure the claims are on the identity before any filter reads them.
            new WebAPIUserStore().AddClaims(identity).Wait();
            var request = new HttpRequestMessage();
            request.SetConfiguration(new HttpConfiguration());
            // The principal on the request context is what the authorization filters inspect.
            var context = new HttpActionContext { ControllerContext = new HttpControllerContext { Request = request, RequestContext = new HttpRequestContext { Principal = new ClaimsPrincipal(identity) } } };

            // All Get overloads are collected; the count of 2 guards against the loop passing
            // because no filter was found.
            var checks = typeof(LogController).GetMethods().Where(m => m.Name == "Get").SelectMany(m => m.GetCustomAttributes<OperatorRightAuthorizationFilter>()).ToList();
            Assert.Equal(2, checks.Count);
            foreach (var check in checks)
                check.OnAuthorization(context);
            var hubCheck = typeof(LogHub).GetMethod("SubscribeLogs", Type.EmptyTypes).GetCustomAttributes<Microsoft.AspNet.SignalR.AuthorizeAttribute>().Single();

            Assert.Null(context.Response);
            // UserAuthorized is non-public on SignalR's AuthorizeAttribute, so it is called by
            // reflection with the same principal.
            Assert.True((bool)hubCheck.GetType().GetMethod("UserAuthorized", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hubCheck, new object[] { new ClaimsPrincipal(identity) }));
        }
    }
}
