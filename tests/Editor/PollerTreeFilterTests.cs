/*
 * Builds a poller node collection with one locality and one control point whose polling is off
 * (status PollerInaktiv). It sets the overview's four status filters, which do not include that
 * status, and lets the poller overview's tree handler fill a TreeView. The control point must
 * still appear as the single child of the single locality node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class PollerTreeFilterTests
    {
        [Fact]
        public void AControlUnitWithPollingOffShowsUnderTheNotPolledFilter()
        {
            // Base OID plus one gives each OID its object type; the control point's last argument
            // links it to the locality's OID as uint.
            long localityOid = UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 1;
            long cpOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1;
            var connection = Fake.Create<IPLLocalityConnection>(new Dictionary<string, Func<object[], object>> { ["GetConnectionType"] = a => LocalityConnectionType.Ethernet });
            var nodes = new PLTreeNodeInfoCollection();
            nodes.Add(new PLTreeNodeInfoLocality(localityOid, UniLockObjectType.Lokalitet, PollingMethod.Continuous, "Hovedkontor", true, ULNodeStatus.Online, connection));
            // The engine marks a control point whose polling is switched off (PollerEngine, UpdateControlPoint).
            nodes.Add(new PLTreeNodeInfoControlpoint(cpOid, UniLockObjectType.KPunkt, PollingMethod.Continuous, "Hoveddør", false, ULNodeStatus.PollerInaktiv, (uint)localityOid));
            // The four filter boxes of the poller overview, all checked as it starts (PollerOverview.SetupFilterList).
            nodes.AddFilter(new List<ULNodeStatus> { ULNodeStatus.Waiting, ULNodeStatus.OnLine, ULNodeStatus.OffLine, ULNodeStatus.Unknown });

            using (var tree = new TreeView())
            {
                // The search matches a node whose Tag equals the OID.
                var handler = new PollerOverviewTreeHandler(new PollerTreeImagelist(new Size(24, 16), 16), tree,
                    new TreeViewSearch<long, TreeNode, TreeNode>(tree, (oid, node) => oid.Equals(node.Tag) ? node : null), null);
                handler.AddAllLocalitiesToTree(nodes);

                // Assert.Single checks there is exactly one locality node and returns it.
                var locality = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Equal("Hoveddør", Assert.Single(locality.Nodes.Cast<TreeNode>()).Text);
            }
        }
    }
}
