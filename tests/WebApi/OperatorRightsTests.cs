using System;
using System.Collections.Generic;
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
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Alarm;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Xunit;

namespace UniLock.Tests.WebApi
{
    /// <summary>
    /// A regular operator group given a right in the editor's operator group window, which stores one right per row
    /// of the rights tree as (parent node type, node type) (ObjectOperatorGroups.CollectRights), and the checks that
    /// right is meant to pass.
    /// </summary>
    public class OperatorRightsTests
    {
        /// <summary>
        /// The signed-in operator's rights open the toolbar buttons the node names: Settings asks for Setup, the
        /// alarm overview for Alarm (Editor.ToolbarEnabling).
        /// </summary>
        [Theory]
        [InlineData("Indstillinger", UniLockObjectType.Setup)]
        [InlineData("Alarmoversigt", UniLockObjectType.Alarm)]
        public void ARegularGroupWithTheRightGetsTheToolbarButton(string node, UniLockObjectType button)
        {
            var group = RegularGroup(node);
            PropertyInfo current = typeof(OperatorSession).GetProperty("CurrentSession");
            object before = current.GetValue(null);
            current.SetValue(null, Activator.CreateInstance(typeof(OperatorLogin), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new DomOperator { OID = 7, ObjectName = "Jens" }, group }, null));
            try
            {
                Assert.False(OperatorSession.IsAdminSession);
                Assert.True(OperatorSession.CurrentSession.Permissions.HasAccessToObject(button));
            }
            finally
            {
                current.SetValue(null, before);
            }
        }

        /// <summary>
        /// With the Web API right and the alarm overview right, the Web API signs the operator in with claims that
        /// pass the alarm controller's checks for clearing alarms (AlarmController.Post).
        /// </summary>
        [Fact]
        public void ARegularGroupWithTheAlarmRightMayClearAlarmsThroughTheWebApi()
        {
            var group = RegularGroup("Alarmoversigt", "WebAPI");
            var identity = new WebAPIIdentity(new DomOperator { ObjectName = "Jens", LoginName = "jens" }, group);
            new WebAPIUserStore().AddClaims(identity).Wait();
            var request = new HttpRequestMessage();
            request.SetConfiguration(new HttpConfiguration());
            var context = new HttpActionContext { ControllerContext = new HttpControllerContext { Request = request, RequestContext = new HttpRequestContext { Principal = new ClaimsPrincipal(identity) } } };

            foreach (var check in typeof(AlarmController).GetMethod("Post").GetCustomAttributes<OperatorRightAuthorizationFilter>())
                check.OnAuthorization(context);

            Assert.Null(context.Response);
        }

        /// <summary>A regular group with full rights on the rows under the named top-level nodes of the rights tree (the node's own row for a leaf).</summary>
        private static DomOperatorGroup RegularGroup(params string[] nodes)
        {
            var group = new DomOperatorGroup { GroupType = OperatorGroupType.Regular };
            foreach (var node in OperatorRightsTree.CreateDefaultTree().Items.Single().Items.Where(n => nodes.Contains(n.Name)))
                foreach (var row in node.Items?.Any() == true ? node.Items.AsEnumerable() : new[] { node })
                    group.OperatorRights.Add(new DomOperatorRight { RightObjectType = row.Parent.ObjectType, SubRightObjectType = row.ObjectType, AccessRight = AccessRight.All });
            return group;
        }
    }
}
